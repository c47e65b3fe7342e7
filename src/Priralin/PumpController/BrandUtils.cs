/*
 * Schedule label helpers: GetHourString zero-pads the hour to two digits and appends "00", so 7
 * gives "0700" and 13 gives "1300".
 */
namespace Priralin.PumpController
{
    public static class BrandUtils
    {
        public static string GetHourString(int hour)
        {
            return string.Format("{0:00}00", hour);
        }

        public static string GetExtraHourString()
        {
            return "2400";
        }

        public static bool FillSelectedScheduleZeroCell()
        {
            return true;
        }
    }

}
