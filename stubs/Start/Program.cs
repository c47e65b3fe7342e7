// The start program: a later issue makes it start App and MainActivity on the Android stand-in
// with the simulated pump in range and read console commands; until then Main does nothing.
namespace Start
{
    static class Program
    {
        static void Main(string[] args)
        {
        }
    }
}
