using Serilog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Whitelabel;

namespace Priralin.PumpController.Models
{
    /// <summary>
    /// Access schedule via the singleton
    /// </summary>
    public sealed class Schedule
    {
        /// <summary>
        /// Sunday is 0, matching DayOfWeek and the day obtained by dividing week minutes by 1440.
        /// </summary>
        public enum Day
        {
            Sunday,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday
        }

        public enum ScheduleMode
        {
            Day,
            Week,
        }

        /// <summary>
        /// Whenever the new schedule is updated this event will fire so the active view can update itself
        /// </summary>
        public event EventHandler<ScheduleChangedEventArgs> ScheduleChanged;

        /// <summary>
        /// Stores the Byte values we originally read from the pump for the schedule
        /// Allows us to obtain the original time & speed to write to the schedule
        /// AND
        /// to allow us to determine a differential update to minimise the write to only banks that are required.
        /// </summary>
        public byte[][] OriginalByteData { get; set; }

        /// <summary>
        /// Holds the original schedule read FROM the pump (without any modifications)
        /// This allows us to facilitate the cloning as well as the loop to correctly replace the schedule over the original in the output buffer.
        /// </summary>
        public List<ScheduleItem> OriginalSchedule { get; set; }

        /// <summary>
        /// Modifiable Schedule List. When read from the pump the NewSchedule list is the replicated from the OriginalSchedule.
        /// The NewSchedule can then be modifed within the UI
        /// This NewSchedule can then be compared to the OriginalSchedule to facilitate the clone option as well as the outputing
        /// to the OriginalSchedule data ready for writing
        /// </summary>
        public List<ScheduleItem> NewSchedule { get; set; }

        /// <summary>
        /// The output byte data buffer (that is based on the schedule input from UI and the original data from the pump)
        /// This is the data ready to be sent back to the pump
        /// </summary>
        public byte[][] NewByteData { get; set; }

        /// <summary>
        /// Keep hold of the pump serial number so if it changes we know we need to remove the schedule from memory and all references to it
        /// </summary>
        /// <value>The pump serial number.</value>
        public int PumpSerialNumber { get; private set; }

        /// <summary>
        /// Holds the time difference pump to phone.
        /// </summary>
        /// <value>The time difference_ pump2 phone.</value>
        public TimeSpan TimeDifference_Pump2Phone { get; set; }

        /// <summary>
        /// Sets the singleton
        /// </summary>
        Schedule(){
            // The only instance is built through the Lazy below. Its default mode creates one
            // instance even under concurrent first access, but the lists and buffers themselves
            // have no locking.
            NewSchedule = new List<ScheduleItem>();
            OriginalSchedule = new List<ScheduleItem>();
            // Each bank is 56 bytes. Byte 0 is the 170 marker and byte 1 the bank index, followed
            // by 18 triplets of time high byte, time low byte and speed times ten. A blank triplet
            // is FF FF 00. A null first row is what other methods test to decide that a buffer
            // still needs seeding.
            NewByteData = new byte[20][]; 
            OriginalByteData = new byte[20][]; 
            // MinValue stands until the pump clock is read. Meanwhile PumpDayOfWeek falls back to
            // the phone's day, because subtracting this value from DateTime.Now throws
            // ArgumentOutOfRangeException.
            TimeDifference_Pump2Phone=TimeSpan.MinValue;
        }

        /// <summary>
        /// Lazy Singleton instantiation
        /// </summary>
        static readonly Lazy<Schedule> _lazyInstance = new Lazy<Schedule>(() => { return new Schedule(); });

        /// <summary>
        /// The instance of the Schedule
        /// </summary>
        /// <value>The instance.</value>
        public static Schedule Instance => _lazyInstance.Value;
            
        /// <summary>
        /// Reads the schedule from pump
        /// </summary>
        /// <returns>The schedule from pump.</returns>
        /// <param name="alsoUpdateModifiedData">If set to <c>true</c> also update modified data (clone from DeviceScanViewController.SettingsReadFromPump).</param>
        public async Task<bool> ReadScheduleFromPumpAsync(bool alsoUpdateModifiedData = true){
            
            Log.Debug($"(Schedule) ReadScheduleFromPumpAsync");

            // Clear the memory when a new PumpSerial is detected
            await ClearMemoryForNewPumpSerialAsync();

            bool readOK = false;

            // Full read of the pump schedule
            OriginalByteData = await PumpSchedule.GetAllScheduleDataAsync();

            // Only the bank read decides the result. A failed clock sync further down does not
            // make it false.
            readOK |= OriginalByteData != null;

            // Now parse the byte array into our friendlier Dictionary to use & modify
            ParseScheduleFromByteData();

            if(alsoUpdateModifiedData){
                
                // Update the modified schedule and output buffer (NB call after SettingsReadFromPump as well
                NewSchedule = OriginalSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
                // Entries off the whole hour are dropped before the buffer is rebuilt. Their times
                // are then blanked in NewByteData and removed from the pump on the next write.
                RemoveNonWholeHourEntries();

                UpdateByteDataFromSchedule();
            }

            // This runs on every read, so the pump clock is checked and corrected whenever the
            // schedule is loaded.
            await SetPumpTimeIfNotSetAsync();

            Instance.PrintSchedule(false, "Original");

            return readOK;
        }

        /// <summary>
        /// Populates the fake data.
        /// </summary>
        public void PopulateFakeData(){
        
            var iFakeWeek = new byte[20][];

            int fakeMinutes = 0;

            // Minutes rise by 60 per triplet across all 20 banks, 360 hours in total. Entries past
            // 10080 minutes, from part way through bank 9 onward, are therefore skipped by the
            // parser.
            for (byte bank = 0; bank < 20; bank++)
            {
                var bankData = new byte[56];

                // Prefix & bank reference
                var bankHeader = new byte[] { 170, bank };
                bankHeader.CopyTo(bankData, 0);

                var triplets = new byte[54];

                for (byte pos = 0; pos < 53; pos += 3)
                {
                    triplets[pos] = (byte)(fakeMinutes >> 8);
                    triplets[pos + 1] = (byte)(fakeMinutes & 255);
                    // pos % 7 gives 0 to 6, so fake speeds run 0 to 6. At pos 3 the stored 30
                    // reads back as speed 3.
                    triplets[pos + 2] = (byte)Math.Min(pos % 7 * 10, 100);
                    fakeMinutes += 60;
                }

                triplets.CopyTo(bankData, 2);

                iFakeWeek[bank] = bankData;
            }

            OriginalByteData = iFakeWeek;
            ParseScheduleFromByteData();
            NewSchedule = OriginalSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
            RemoveNonWholeHourEntries();
            UpdateByteDataFromSchedule();

            PumpSerialNumber=0;
            // A zero difference makes the scheduled speed follow the phone clock directly.
            TimeDifference_Pump2Phone=new TimeSpan(0,0,0);
            Instance.PrintSchedule(false,"Faked");
        }

        /// <summary>
        /// Tidies up the byte array for scedule storage in the pump
        /// Pads any uninitilised banks
        /// Blanks any possibly corrupt time entries to the back of
        /// the collection as well as out of range times & speeds
        /// </summary>
        public void CleanByteData(bool cleanOriginalData = false){
            
            Log.Verbose($"Clean Byte Data{(cleanOriginalData ? " : Cleaning input Data" : "")}");

            byte[][] inData;
            
            if(cleanOriginalData){
                
                inData = OriginalByteData;

            } else {

                if (NewByteData[0] == null){
                    NewByteData = CopyByteData(OriginalByteData);
                }

                inData = NewByteData;
            }

            byte[][] cleanedByteData = new byte[inData.Length][];

            List<int> allTimes = new List<int>();

            List<int> winterTimes = new List<int>();

            int cntInitialised = 0;

            for (byte bank = 0; bank < inData.Length; bank++){
                
                // Banks must be a minimum 56 bytes = reserve + minimum 2 entries
                if (inData[bank].Length != 56)
                {
                    Log.Verbose($"(Cleaning) Bank {bank} too short");

                    // A bank of any other length is rebuilt at 56 bytes, with the tail filled with
                    // blank triplets (FF FF 00). It also replaces the source bank, so the input
                    // buffer is altered as well as the cleaned copy.
                    var NewStore = new byte[56];

                    // we will copy below
                    int Pos = inData[bank].Length - 2;

                    // there may still be 'leftovers' at the very end (2x 0x00 that is), we need trim those back to a full triplet
                    for (; Pos % 3 != 0; Pos--)
                    { 
                    }

                    // Pos counted the triplet bytes after the 2-byte header; adding the header
                    // back makes the copy end and the blanks start on a triplet boundary.
                    Pos += 2;

                    for (int lp = 0; lp < Pos; lp++)
                    {
                        NewStore[lp] = inData[bank][lp];
                    }
                    for (; Pos < 54; Pos += 3) // If need be step through the data or create a blank array
                    {
                        NewStore[Pos] = 0xFF;
                        NewStore[Pos + 1] = 0xFF;
                        NewStore[Pos + 2] = 0x00;
                    }

                    inData[bank] = NewStore;
                }

                // The checks below edit this copy. The result reaches the stored buffer only
                // through the final CopyByteData.
                cleanedByteData[bank] = new byte[inData[bank].Length];

                for (byte Pos = 0; Pos < inData[bank].Length; Pos++)
                {
                    cleanedByteData[bank][Pos] = inData[bank][Pos];
                }
            }

            for (byte bank = 0; bank < cleanedByteData.Length; bank++)
            {
                // All banks initialised  with 170 (0xaa) & bank index
                if (cleanedByteData[bank][0] == 0)
                {
                    Log.Verbose($"Uninitialised bank {bank}");

                    cleanedByteData[bank][0] = 170;
                    cleanedByteData[bank][1] = bank;

                    // Monitor for a blank pump
                    cntInitialised++;
                }

                bool isBlank = false;

                // When the first triplet and the next time are all zero, every non-blank triplet
                // in this bank is blanked, whatever its values.
                if (cleanedByteData[bank][2] == 0
                    && cleanedByteData[bank][3] == 0
                    && cleanedByteData[bank][4] == 0
                    && cleanedByteData[bank][5] == 0
                    && cleanedByteData[bank][6] == 0
                   )
                {
                    /* if triplets 1-3 are blank then likely there is nothing to read & we can leave */
                    isBlank = true;
                }

                // Check all time/speed triplets in each bank
                for (byte Pos = 2; Pos < 54; Pos += 3)
                {
                    // Bank with blank schedule or time stamp, mark as unused bank (ignore speed anyway)
                    if (cleanedByteData[bank][Pos] != 255
                        || cleanedByteData[bank][Pos + 1] != 255)
                    {
                        // schedule is stored as 2 bytes (max of 65535 = minutes in 7 days)
                        int timeMins = (cleanedByteData[bank][Pos] << 8) | cleanedByteData[bank][Pos + 1];

                        // The stored speed is ten times the UI speed. The division truncates, so a
                        // stored 75 counts as 7, and anything from 110 up is out of range.
                        byte speed = (byte)(cleanedByteData[bank][Pos + 2] / 10.0);

                        var duplicateInSummer = false;
                        var duplicateInWinter = false;

                        // Banks 0 to 9 are checked only against times kept earlier in banks 0 to
                        // 9, and banks 10 to 19 only against times kept in banks 10 to 19. The
                        // same time may therefore survive once in each half. Banks are scanned in
                        // index order, so the first occurrence wins.
                        if (bank < 10)
                        {
                            duplicateInSummer = allTimes.Contains(timeMins);
                        }
                        else
                        {
                            duplicateInWinter = winterTimes.Contains(timeMins);
                        }

                        // 10080 itself, the end of the week, is accepted.
                        if (timeMins > 10080 || speed > 10 || isBlank||duplicateInSummer || duplicateInWinter)
                        {
                            Log.Verbose($"Blanking bank {bank,-3}, position {Pos,-2}:: time: {timeMins,-5} (time Hex: {cleanedByteData[bank][Pos]:X2} {cleanedByteData[bank][Pos + 1]:X2} speed: {cleanedByteData[bank][Pos + 2]:X2}) :: because… {(timeMins > 10080 ? " Time Out Of Range" : "")} {(isBlank ? " All Blank" : "")} {(duplicateInSummer ? " Summer Duplicate" : "")} {(duplicateInWinter ? " Winter Duplicate" : "")} {(speed > 10 ? " SpeedOutOfRange" : "")}  ");
                            cleanedByteData[bank][Pos] = 255;
                            cleanedByteData[bank][Pos + 1] = 255;
                            cleanedByteData[bank][Pos + 2] = 0;
                        }
                        else
                        {
                            allTimes.Add(timeMins);

                            if (bank >= 10)
                            {
                                winterTimes.Add(timeMins);
                            }
                        }
                    }
                }
            }

            // If All banks not Initialised then we must be uninitialised pump
            PumpSettings.PumpUninitialised |= cntInitialised == cleanedByteData.Length;

            if(cleanOriginalData){
                OriginalByteData = CopyByteData(cleanedByteData);
            } else {
                NewByteData = CopyByteData(cleanedByteData);
            }
        }

        /// <summary>
        /// Writes the schedule to pump.
        /// Write Mode & PumpModeInfo refer to the WHOLE pump state (not the schedule) (0xa0 mode / 0xa9 mode)
        /// </summary>
        /// <returns></returns>
        public async Task<bool> WriteScheduleToPumpAsync(){

            // Without a baseline the per-bank comparison below has nothing to diff against, so the
            // pump is read first.
            if (OriginalByteData[0] == null){
                OriginalByteData = await PumpSchedule.GetAllScheduleDataAsync();
            }

            if (NewByteData[0] == null && NewSchedule.Count != 0){
                NewByteData = CopyByteData(OriginalByteData);
            }

            // We didn't modify the schedule List (NewSchedule) So we can't update the inputBytes (NewByteData)
            // Update the NewByteData from the NewSchedule (this may have have some ordering issues, hence why it's cleaned first)
            UpdateByteDataFromSchedule();

            var writeSuccess = false;

            // Put the pump in manual mode before we write any values, so the pump does not do anything odd
            writeSuccess = await PumpCharacteristic.WritePumpModeAsync(PumpSettings.PumpMode.Manual);

            // Update each bank on the pump (at least the banks using BLE to ensure max 20 bytes written)
            for (byte bank = 0; bank < 10; bank++)
            {
                // if the arrays are different then we need to update the bank (otherwise we can skip it to limit writes)
                if (!NewByteData[bank].SequenceEqual(OriginalByteData[bank]))
                {
                    // create a new array from our current data
                    var value = new byte[54];

                    // remove the padding (leave just current array data, rest will be set to zeros on the pump automatically)
                    for (byte BankPos = 2; BankPos < 56; BankPos++)
                    {
                        value[BankPos - 2] = NewByteData[bank][BankPos];
                    }

                    // write val bytes bank data - this will be sent via BLE so we need to ensure the length is under 20
                    writeSuccess = await PumpSchedule.WriteDataToBankAsync(bank, value);

                    // add short delay to ensure the schedule bank is written
                    await Task.Delay(50);

                    // A failed bank stops the loop. OriginalByteData is then left as it was, so
                    // the next attempt diffs against the old baseline and resends every differing
                    // bank.
                    if(!writeSuccess) {
                        break; // bail out if the write fails
                    }                    
                }
            }

            // Stop spamming the pump and perform the schedule calulation locally, before ScheduleChanged shows it
            PumpSettings.CurrentSpeed = CalculateScheduledSpeedForCurrentTime();

            if(writeSuccess){
                                     
                App.Instance.SendAnalytics("pump_schedule", "schedule_transfer", "success");

                // Update the Original from the new values as new schedule is always 'OK'
                OriginalByteData = CopyByteData(NewByteData);
                // Together with the byte copy above, this makes the written schedule the new
                // baseline. The next write then sends only banks changed after this point.
                OriginalSchedule = NewSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));

                if (ScheduleChanged != null)
                {
                    ScheduleChanged(this, new ScheduleChangedEventArgs(true));
                }

            } else {
                App.Instance.SendAnalytics("pump_schedule", "schedule_transfer", "failed");
            }

            // Whether we wrote a new schedule or not reset the mode back to Schedule
            await PumpCharacteristic.WritePumpModeAsync(PumpSettings.PumpMode.Schedule);

            return writeSuccess;
        }

        /// <summary>
        /// Takes a ScheduleItem to return the 3-byte array time/speed
        /// </summary>
        /// <returns></returns>
        /// <param name="scheduleItem">time/speed item</param>
        byte[] ScheduleTriplet(ScheduleItem scheduleItem){

            // Example: Monday 06:00 is 1800 minutes, stored as 0x07 0x08. Week times up to 10080
            // fit in two bytes, and the byte cast keeps only the low eight bits.
            var minutes = scheduleItem.MinutesSinceStartOfWeek;

            var speed = scheduleItem.Speed;

            var scheduleTripletBytes = new byte[3];

            // Keep in minutes rather than the earlier x10. 0 - 10080
            scheduleTripletBytes[0] = (byte)(minutes >> 8); // bitshift inferred (xx00 - ff00) / 256
            scheduleTripletBytes[1] = (byte)minutes; // closes int to 0 - ff (which is the low byte)
            // Speed 7 becomes 70, matching the division by ten in the parser.
            scheduleTripletBytes[2] = (byte)(speed * 10f); // adjust speed from int to what's required by the pump

            return scheduleTripletBytes;
        }

        /// <summary>
        /// Copies that byte data.
        /// </summary>
        /// <returns>The byte data.</returns>
        /// <param name="dataIn">Data in.</param>
        byte[][] CopyByteData(byte[][] dataIn){
            
            // This is a deep copy. Each bank gets its own array, so later edits to one buffer do
            // not reach the other.
            var copiedByteData = new byte[dataIn.Length][];

            for (byte bank = 0; bank < dataIn.Length; bank++){
                
                copiedByteData[bank] = new byte[dataIn[bank].Length];
                
                for (byte Pos = 0; Pos < dataIn[bank].Length; Pos++)
                {
                    copiedByteData[bank][Pos] = dataIn[bank][Pos];
                }
            }

           return copiedByteData;
        }

        /// <summary>
        /// Cleans the byte data from the pump. Returns a List<scheduleItems>
        /// </summary>
        /// <param name="parseOriginalData">If set to <c>true</c> parse the original data.</param>
        public void ParseScheduleFromByteData(bool parseOriginalData = true){
            
            Log.Debug($"(Schedule) ParseScheduleFromByteData{(parseOriginalData ? "": ": reading from output bytes")}");

            byte[][] cleanedByteData;

            var EmptyCount = 0;

            if(parseOriginalData){
                cleanedByteData=OriginalByteData;
            } else {
                cleanedByteData=NewByteData;
            }

            List<ScheduleItem> returnList = new List<ScheduleItem>();

            for (byte bank = 0; bank < cleanedByteData.Length; bank++)
            {
                // A bank of the wrong length or without the 170 marker is ignored as a whole and
                // counted. Twenty such banks means nothing usable was read.
                if (cleanedByteData[bank].Length != 56
                    || cleanedByteData[bank][0] != 170)
                {
                    // This is a dead bank, flag it and continue on
                    EmptyCount++;
                }
                else
                {
                    for (byte Pos = 2; Pos < 54; Pos += 3)
                    {
                        // Load the Key & readings for this timeslot
                        // If the first time has been blanked, then skip loading the schedule for this bank
                        // Everything else should have been blanked as it has been cleaned before being called
                        int minutesSinceSunday = (cleanedByteData[bank][Pos] << 8) | cleanedByteData[bank][Pos + 1];

                        int speed = (int)(cleanedByteData[bank][Pos + 2] / 10f);

                        // Check for already in the list (don't add indeterminate values)
                        int prevTimeIndex = returnList.FindIndex(item => item.MinutesSinceStartOfWeek == minutesSinceSunday);

                        bool timeOutside = (minutesSinceSunday > 10080);

                        bool speedOutside = (speed < 0 || speed > 10);

                        // 65535 is the FF FF blank marker.
                        if (prevTimeIndex >= 0 || minutesSinceSunday == 65535 || timeOutside || speedOutside)
                        {
                            Log.Verbose($"Schedule Item skipped:{(prevTimeIndex >= 0 ? " duplicate" : "")}{(minutesSinceSunday == 65535 ? " blank" : "")}{(minutesSinceSunday > 10080 && minutesSinceSunday != 65535 ? " Time past week" : "")}{(speed < 0 ? " pump speed < 0" : "")}{(speed>10 ? " pump Speeds > 10" : "")}");
                        }
                        else
                        {
                            ScheduleItem newEntry = new ScheduleItem { MinutesSinceStartOfWeek = minutesSinceSunday, Speed = speed };

                            // Add to the list
                            returnList.Add(newEntry);

                            Log.Verbose($"Schedule Item Added: {(Day)((int)(newEntry.MinutesSinceStartOfWeek / 1440 + 0.5)),-9} {Math.Floor((newEntry.MinutesSinceStartOfWeek % 1440) / 60.0):00}:{Math.Ceiling((newEntry.MinutesSinceStartOfWeek % 1440) % 60.0):00}, speed: {newEntry.Speed,2:#0} (weekMinutes: {newEntry.MinutesSinceStartOfWeek})");
                        }
                    }
                }
            }

            // With all 20 banks dead, both schedules and NewByteData are cleared but
            // OriginalByteData is kept. The empty list is still assigned below.
            if(EmptyCount > 19){
                
                // If the schedule is blank because the pump is uninitialised then
                // we need to dump down the redundant schedule memory
                DisposeSingletonData(false);
            }

            if(parseOriginalData){
                OriginalSchedule = returnList;

            } else {
                NewSchedule = returnList;
            }             
        }

        /// <summary>
        /// Removes the No Speed Change entries from the Schedule List
        /// By copying everything to a new list & excluding them
        /// </summary>
        /// <param name="useOriginalSchedule">If set to <c>true</c> use original schedule.</param>
        public void RemoveNoSpeedChangeEntries(bool useOriginalSchedule = false){
            
            Log.Debug($"(Schedule) RemoveNoSpeedChangeEntries{(useOriginalSchedule ? " : Removing from original schedule" : "")}");

            var prioritySchedule = new List<ScheduleItem>();

            if (useOriginalSchedule)
            {
                prioritySchedule = OriginalSchedule;

            } else {

                if(NewSchedule == null){
                    // Set the modified schedule from the original
                    NewSchedule = OriginalSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
                }

                prioritySchedule = NewSchedule;
            }

            List<ScheduleItem> removeItems = new List<ScheduleItem>();

            // Neighbours are compared by list position, so the list must be in time order for this
            // to mean consecutive entries with the same speed.
            for (int i = 0; i < prioritySchedule.Count - 2; i++){
            
                if(prioritySchedule[i].Speed == prioritySchedule[i+1].Speed){
                    removeItems.Add(prioritySchedule[i+1]);
                }
            }

            // Sort
            removeItems = removeItems.OrderBy(item=>item.MinutesSinceStartOfWeek).ToList();

            // leave the last repeats in so we have the full week schedule
            if(removeItems.Count > 0){

                var lastRepeatWeekPeek = removeItems.Last();
                removeItems.Remove(lastRepeatWeekPeek);
            }

            PrintSchedule(removeItems,"Entries with no speed change (to be removed) minus last");

            // now exclude the entries we flag as repeats (just the one)
            var cloneSchedule = new List<ScheduleItem>();

            // Except builds a new list, so the source list is untouched until the reassignment at
            // the end.
            cloneSchedule = prioritySchedule.Except(removeItems).ToList();

            // Sort
            cloneSchedule = cloneSchedule.OrderBy(item => item.MinutesSinceStartOfWeek).ToList();

            var maxPos = cloneSchedule.Count;

            // Clean up the last few schedule entries (repeated values to confirm speed for the last few entries)
            // Leave 3 repeats to be safe (we removed one already so we'll have 2 on the end)
            // This will make sure the scheduled speed is correct in the pump
            if(cloneSchedule.Count > 3 && cloneSchedule[maxPos - 1].Speed == cloneSchedule[maxPos - 2].Speed && cloneSchedule[maxPos - 1].Speed == cloneSchedule[maxPos - 3].Speed){
            
                // Leave first but remove second
                Log.Verbose($"Second last entry repeats, removing {cloneSchedule[maxPos - 2].MinutesSinceStartOfWeek}");
                // Example: three final entries at speed 4 become two. The middle one goes, and the
                // last entry stays.
                cloneSchedule.RemoveAt(maxPos - 2);
            }

            // Items are copied again so the stored list shares no objects with the working list.
            if(useOriginalSchedule){
                OriginalSchedule = cloneSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));

            } else {
                NewSchedule = cloneSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
            }
        }

        /// <summary>
        /// Updates the byte data from schedule. This takes the ModifiedSchedule from UI edits and updates the Output Buffer (NewByteData).
        /// This NewByteData can then be updated (diff highlighting comparision) or transferred to pump
        /// </summary>
        public void UpdateByteDataFromSchedule(bool updateFromOriginalSchedule = false){

            Log.Debug($"(Schedule) UpdateByteDataFromSchedule{(updateFromOriginalSchedule ? " : updating from Original Schedule" : "")}");

            List<ScheduleItem> tempSchedule;

            if(!updateFromOriginalSchedule){

                if(NewByteData[0] == null){
                    NewByteData = CopyByteData(OriginalByteData);
                }

                // An empty NewSchedule is rebuilt from the output buffer. Left empty, it would
                // make the loop below blank every original time.
                if(NewSchedule.Count == 0){
                    ParseScheduleFromByteData(false);
                }

                // Use the New Schedule
                tempSchedule = NewSchedule;

            } else {

                // Using the original schedule for new editing to allow quick restore (removing the confusing repeat elements)
                tempSchedule = OriginalSchedule;
            }          


            // Now blank any timeslots from the pump that have been removed that are recorded in the original list
            CleanByteData();

            // We can;t depend on height because we nuke blank entries left in schedule for formatting purposes
            // First do a blanking loop to save any duplicate writing later
            foreach (var oldEntry in OriginalSchedule)
            {
                // Update that key/value pair in both the original and comparision Dictionaries (as we're now synchronised)
                int newMatchIndex = tempSchedule.FindIndex(item => item.MinutesSinceStartOfWeek == oldEntry.MinutesSinceStartOfWeek);

                // Byte array for searching the outputBuffer[]
                var findTime = new byte[2]{(byte)(oldEntry.MinutesSinceStartOfWeek >> 8),(byte)oldEntry.MinutesSinceStartOfWeek};

                bool IsFound=false;

                // Only the first triplet holding this time is changed; the search stops at that
                // match.
                for (int bank = 0; bank < NewByteData.Length; bank++)
                {                  
                    for (int pos = 2; pos < 54; pos += 3)
                    {
                        if(findTime[0] == NewByteData[bank][pos] && findTime[1] == NewByteData[bank][pos+1]){

                            // A time missing from the edited list is blanked to FF FF 00.
                            // Otherwise only its speed byte is rewritten, so the triplet keeps its
                            // slot and an unchanged bank still compares equal for the write diff.
                            if(newMatchIndex < 0){

                                // The value previously existed but is no longer in the schedule
                                // Blank the item from the byte array output buffer
                                NewByteData[bank][pos] = 255;
                                NewByteData[bank][pos+1] = 255;
                                NewByteData[bank][pos+2] = 0;

                            } else {
                                // Speed is stored times ten, so UI speed 7 becomes 70.
                                NewByteData[bank][pos+2] = (byte)(tempSchedule[newMatchIndex].Speed * 10);
                            }
                                
                            IsFound=true;

                            break; // Exit the inner loop

                        }

                        if(IsFound){
                            break;
                        }
                    }

                    if(IsFound){
                        break; // skip other banks if we found it
                    }
                }
            }

            // Second do an adding loop for any new values to avoid unecessary writes from over-writing
            foreach (var newEntry in tempSchedule)
            {
                int oldMatchIndex = OriginalSchedule.FindIndex(item => item.MinutesSinceStartOfWeek == newEntry.MinutesSinceStartOfWeek);

                // Times already in OriginalSchedule were handled by the blanking loop; only new
                // times need a slot.
                if(oldMatchIndex < 0){
                    
                    // Add it to the original list so cloning will work near the end
                    OriginalSchedule.Add(newEntry);

                    // Because the time is now in OriginalSchedule, a later call finds it there and
                    // updates its triplet in place instead of taking a second slot. A new time
                    // goes into the first blank triplet, scanning from bank 0 upward.
                    bool isEmpty = false;

                    for (int bank = 0; bank < NewByteData.Length; bank++)
                    {                  
                        for (int pos = 2; pos < NewByteData[bank].Length - 2; pos += 3)
                        {
                            if(NewByteData[bank][pos] == 255 && NewByteData[bank][pos+1] == 255){
                                
                                // We hit an blank in the original dataset, so we can overwrite it and exit
                                isEmpty=true;

                                // Encode the time byte array
                                byte[] bytesTimeSpeed = ScheduleTriplet(newEntry);

                                for (int triplet = 0; triplet < 3; triplet++)
                                {                                    
                                    NewByteData[bank][pos+triplet] = bytesTimeSpeed[triplet];
                                }

                                break; // Exit the inner loop
                            }

                            if(isEmpty){
                                break;
                            }
                        }

                        if(isEmpty){
                            break;
                        }
                    }

                    // We didn't find a blank to overwrite, need to create a new bank (crude but it works)
                    if(!isEmpty){
  
                        // Create New Bank
                        int newBank = NewByteData.Length;
                        var newBankIndex = (byte)(NewByteData[newBank - 1][1] + 1);

                        if (newBankIndex < 10)
                        {
                            // Create a new 'array' len = n+1                       
                            var resizedByteData = new byte[newBank + 1][];

                            // Copy data from the original array to the new resized array
                            for(int i=0;i<NewByteData.Length;i++){

                                for(int j=0;j<NewByteData[i].Length;j++){
                                    resizedByteData[i][j] = NewByteData[i][j];
                                }
                            }

                            // Write the start of the news bank (prefix & init bank reference)
                            resizedByteData[newBank][0] = 170;
                            resizedByteData[newBank][1] = newBankIndex;

                            // Encode the time byte array
                            byte[] bytesTimeSpeed = ScheduleTriplet(newEntry);

                            for (int triplet = 0; triplet < 3; triplet++)
                            {                                       
                                resizedByteData[newBank][2+triplet] = bytesTimeSpeed[triplet];
                            }

                            NewByteData = CopyByteData(resizedByteData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the schedule for each setting change in UI
        /// </summary>
        /// <returns>The schedule.</returns>
        /// <param name="minutesSinceSunday">minutes since sunday (0 - 10080)</param>
        /// <param name="pumpSpeed">speed to set 0-10</param>
        public void UpdateSchedule(int minutesSinceSunday, int pumpSpeed){
            
            // Out-of-range input is only logged, and the caller is not told it was dropped. Speeds
            // that pass are then raised to Settings.MinSpeed if below it, so a requested 0 is
            // stored as that minimum.
            if (minutesSinceSunday > 10080 || pumpSpeed < 0 || pumpSpeed > 10)
            {
                Log.Debug($"(UpdateSchedule) Invalid schedule item: {(minutesSinceSunday > 10080 ? "Time past week" : "")}{(pumpSpeed < 0 ? "pump speed < 0" : "")}{(pumpSpeed > 10 ? "pump Speeds > 10" : "")}");

                return;
            }

            // Ensure we send at least the minimum settable speed
            pumpSpeed = pumpSpeed < Settings.MinSpeed ? Settings.MinSpeed : pumpSpeed;

            // Ensure the List is initialised
            if(NewSchedule.Any() == false){
                
                NewSchedule = OriginalSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
            }

            // Check whether the schedule already exists at that timeslot and update if it does
            int prevTimeIndex = NewSchedule.FindIndex(item => item.MinutesSinceStartOfWeek == minutesSinceSunday);

            // An existing time is updated in place, while a new one is appended at the end.
            // NewSchedule therefore need not be in time order afterwards.
            if (prevTimeIndex >= 0){

                NewSchedule[prevTimeIndex].Speed = pumpSpeed;

                Log.Verbose($"(UpdateSchedule) speed updated at {minutesSinceSunday} weekMinutes ({(minutesSinceSunday/60f)} weekHour), new speed: {pumpSpeed}");                

            } else {

                // Add a new item to the schedule list in memory
                ScheduleItem newEntry = new ScheduleItem { MinutesSinceStartOfWeek = minutesSinceSunday, Speed = pumpSpeed };

                // Add to the list
                NewSchedule.Add(newEntry);

                Log.Verbose($"(UpdateSchedule) schedule item added: {minutesSinceSunday} weekMinutes ({(minutesSinceSunday / 60f)} weekHour), speed: {pumpSpeed}");                
            }
        }

        /// <summary>
        /// Sets the speed of the pump according to schedule
        /// </summary>
        /// <returns>true if successful</returns>
        public async Task<bool> SetPumpToCurrentScheduleSpeedAsync(bool useNewSchedule = true){
            
            bool IsSet = false;

            int newSpeedFromSchedule = CalculateScheduledSpeedForCurrentTime(useNewSchedule);

            // The pump is written only when its reported speed differs. CurrentSpeed changes only
            // when the pump already matched or accepted the write.
            switch (await PumpCharacteristic.GetWiFiPumpSpeedAsync())
            {
                // Pump already runs at the scheduled speed
                case int i when (i == newSpeedFromSchedule):
                    IsSet = true;
                    break;

                // Wrong speed (pump taken out of schedule and turned manually?), adjust it accordingly
                default:
                    IsSet = await PumpCharacteristic.WritePumpSpeedAsync(newSpeedFromSchedule, false);
                    break;
            }

            if (IsSet)
            {
                PumpSettings.CurrentSpeed = newSpeedFromSchedule;
            }

            return IsSet;
        }

        /// <summary>
        /// Calculates the scheduled speed for current time.
        /// </summary>
        /// <returns>The scheduled speed for current time.</returns>

        public int CalculateScheduledSpeedForCurrentTime(bool useNewSchedule = true){
            
            var currentSpeed = 0;

            // The difference is stored as phone minus pump, so it is subtracted here, in whole
            // minutes.
            var currentWeekMinutes = LocalMinutesSinceSunday() - (int)TimeDifference_Pump2Phone.TotalMinutes;

            var scheduleCalc = useNewSchedule ? NewSchedule : OriginalSchedule;

            if (scheduleCalc.Any()){

                ScheduleItem lastItem = null;

                // Sorting here means callers need not keep the list ordered. Before the week's
                // first entry nothing qualifies and the result is 0; there is no wrap to
                // Saturday's last entry.
                lastItem = scheduleCalc.Where(item => item.MinutesSinceStartOfWeek <= currentWeekMinutes).OrderBy(item=>item.MinutesSinceStartOfWeek).LastOrDefault();
                
                currentSpeed = lastItem != null ? lastItem.Speed : 0;

                if (lastItem != null)
                {
                    Log.Info($"(Schedule) Calculate schedule speed for current time: {currentSpeed} (currentWeekMinutes: {currentWeekMinutes}, lastItemTime: weekMin {lastItem.MinutesSinceStartOfWeek}, {(Day)lastItem.DayIndex}, {lastItem.HourIndex}:{lastItem.MinuteIndex})");
                }
            }

            return currentSpeed;
        }

        /// <summary>
        /// Cleans the NEW schedule ready for viewing.
        /// It doesn not cleanup the ByteData for the schedule to be sent to the pump.
        /// This is present because sometimes the pump will interpret (and miss locate) the irregular times 
        /// </summary>
        public void RemoveNonWholeHourEntries(){
            
            var nonWholeHourEntries = new List<ScheduleItem>();

            foreach (var item in NewSchedule)
            {
                if(item.MinuteIndex != 0){

                    nonWholeHourEntries.Add(item);
                }
            }

            PrintSchedule(nonWholeHourEntries, " - Non-Whole Hour Schedule Items To Remove");

            var cloneSchedule = new List<ScheduleItem>();

            cloneSchedule = NewSchedule.Except(nonWholeHourEntries).ToList();

            NewSchedule = cloneSchedule.ConvertAll(scheduleItem => new ScheduleItem(scheduleItem.MinutesSinceStartOfWeek, scheduleItem.Speed));
        }

        /// <summary>
        /// Gets the name for schedule mode for printing and displaying to the user
        /// </summary>
        /// <returns>The name for schedule mode.</returns>
        /// <param name="mode">Mode.</param>
        public static string GetNameForScheduleMode(ScheduleMode mode = ScheduleMode.Day)
        {
                switch (mode)
                {
                    case ScheduleMode.Day:
                        return Strings.ScheduleModeNameDaily;
                    case ScheduleMode.Week:
                        return Strings.ScheduleModeNameWeekly;
                default:
                        return Strings.ScheduleModeNameError;
                }
        }

        /// <summary>
        /// Prints the schedule.
        /// </summary>
        /// <param name="printOriginal">If set to <c>true</c> print original.</param>
        /// <param name="description">Description to be printed above the data.</param>
        public void PrintSchedule(bool printOriginal = false, string description = "")
        {
            var scheduleList = printOriginal ? OriginalSchedule : NewSchedule;

            PrintSchedule(scheduleList, description);
        }

        /// <summary>
        /// Prints the schedule.
        /// </summary>
        /// <param name="scheduleList">The List of ScheduleItems to print.</param>
        /// <param name="description">Description to be printed above the data.</param>
        public void PrintSchedule(List<ScheduleItem> scheduleList, string description = "")
        {
            Log.Verbose($":: Schedule Data {description} ::");

            if (scheduleList == null || scheduleList.Count == 0){
                Log.Verbose("=> List is blank ");
                return;
            }

            foreach (var scheduleItem in scheduleList)
            {
                int remainder = scheduleItem.MinutesSinceStartOfWeek;
                // 10080 gives 7, which is outside Day and prints as the number.
                var day = (Day)(remainder / 1440); // returns whole part of the division (discards remainder)
                remainder -= (int)day * 1440;  // multiply back up by the divisor and subtract that from original number = REMAINDER
                int hour = remainder / 60;
                remainder -= hour * 60;

                Log.Verbose($"weekMinutes: {scheduleItem.MinutesSinceStartOfWeek,-5} [{(byte)(scheduleItem.MinutesSinceStartOfWeek>>8):X2} {(byte)scheduleItem.MinutesSinceStartOfWeek:X2}]  Speed: {scheduleItem.Speed,-4}D: {day,-9} H: {hour,-4} M: {remainder,-5}");
            }
        }

        /// <summary>
        /// Determines the time difference pump to phone async.
        /// </summary>
        /// <returns>The time difference_ pump2 phone async.</returns>
        async Task DetermineTimeDifference_Pump2PhoneAsync(){
            
            var pumpTime = await PumpCharacteristic.GetPumpDateTimeAsync();

            var localTime = DateTime.Now;

            try{
            
                // The result is positive when the phone is ahead of the pump.
                TimeDifference_Pump2Phone = localTime - pumpTime;

            // Catch the pump returning a non-set time, this should return negative 1hr for the pump & no schedule functionality required
            // but we want the user to work regardless. Default to 1 hour as a dummy value. 
            } catch (ArgumentOutOfRangeException e){
                 
                // One hour is used as a marker. It exceeds the 10-minute limit, so
                // SetPumpTimeIfNotSetAsync always writes the clock.
                TimeDifference_Pump2Phone = new TimeSpan(0,1,0,0);

                Log.Warning($"Pump Time has probably not been set. Setting time difference between pump & phone to 1 hour. {e.Message}");
            }
        }
       
        /// <summary>
        /// Sets the time on the pump if it is > plus/minus 10 minutes to preserve pump longevty
        /// </summary>
        /// <returns>true</returns>
        public async Task<bool> SetPumpTimeIfNotSetAsync(){

            await DetermineTimeDifference_Pump2PhoneAsync();

            // Expecting a Time to be within 10 minutes to avoid nagging the pump too much
            TimeSpan MaxTimeDifference = new TimeSpan(0, 0, 10, 0);

            var pumpDoW = await PumpCharacteristic.GetPumpDoWAsync();

            // A wrong weekday forces a write even when the time of day is within the limit, since
            // schedule times count from Sunday.
            bool wrongDoW = DateTime.Now.DayOfWeek != pumpDoW ? true : false;

            bool writeSuccess = false;

            bool writingToPump = false;

            TimeSpan oldTimeDiff = default(TimeSpan);

            // Example: clocks 11 minutes apart trigger a write. At 9 minutes apart nothing is
            // written unless the weekday differs.
            if (Math.Abs(TimeDifference_Pump2Phone.TotalSeconds) > MaxTimeDifference.TotalSeconds || wrongDoW){

                writingToPump = true;

                oldTimeDiff = TimeDifference_Pump2Phone;

                writeSuccess = await PumpCharacteristic.SetPumpDateTimeAsync();

                // Once the clock is written the difference is measured again.
                if(writeSuccess){
                    
                    // re-measure the time differential
                    await DetermineTimeDifference_Pump2PhoneAsync();
                }

            } else {
                
                // No write is needed, and that counts as success.
                writeSuccess = true;
            }

            Log.Verbose($"(Schedule) SetPumpTime :: Write Required? {writingToPump}, Device Time: {DateTime.Now}, TimeDiff minutes: {TimeDifference_Pump2Phone.Minutes} (Time on Pump: {DateTime.Now + TimeDifference_Pump2Phone}) {(writingToPump ? $"Old Time Diff minutes: {oldTimeDiff.Minutes}": "")}");

            return writeSuccess;
        }

        /// <summary>
        /// What day of the week is the pump
        /// </summary>
        public DayOfWeek PumpDayOfWeek()
        {
            DayOfWeek pumpDayOfWeek;

            try
            {
                // The pump's local time is phone time minus the difference.
                pumpDayOfWeek = (DateTime.Now - Instance.TimeDifference_Pump2Phone).DayOfWeek;

            }
            catch (ArgumentOutOfRangeException e)
            {
                Log.Warning($"unrepresentable DateTime actual Value: {e.ActualValue}, param name: {e.ParamName}, Now (ticks): {DateTime.Now.Ticks}, Pump/Phone Time Diff (ticks): {Instance.TimeDifference_Pump2Phone.Ticks}");

                pumpDayOfWeek = DateTime.Now.DayOfWeek;
            }

            return pumpDayOfWeek;
        }

        /// <summary>
        /// Gets the localised name for the day of the week
        /// </summary>
        /// <returns>The name of the day.</returns>
        /// <param name="DoW">Day of the week (0 = Sunday).</param>
        public static string GetNameForDoW(int DoW)
        {
            // The current culture is used, so the name follows the phone's language.
            return DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)DoW);
        }
    
        /// <summary>
        /// Minutes since sunday from right now
        /// </summary>
        public int LocalMinutesSinceSunday()
        {
            var now = DateTime.Now;

            var day = DateTime.Today;

            var sunday = day.AddDays(-(int)DateTime.Today.DayOfWeek);

            // Example: Tuesday 09:30 gives 2 × 1440 + 570 = 3450. Results run 0 to 10079, on the
            // same scale as the schedule times.
            return (now - sunday).Days * 24 * 60 + now.Hour * 60 + now.Minute;
        }

        int MinutesSinceSunday(Day day, int hour, int minute = 0)
        {
            // This uses the same scale as LocalMinutesSinceSunday, so Monday 06:00 gives 1800.
            return (int)day * 24 * 60 + hour * 60 + minute;
        }

        /// <summary>
        /// This allows for the easy removal of memory consuming values such as schedule data
        /// Note: Best to dump the original before the new schedule, as the original is required when assigning a new pump to a new schedule.
        /// </summary>
        /// <param name="includingOriginalByteData">If set to <c>true</c> including original byte data (not typically required).</param>
        public static void DisposeSingletonData(bool includingOriginalByteData = true){
            
            Instance.OriginalSchedule = new List<ScheduleItem>();
            Instance.NewSchedule = new List<ScheduleItem>();

            // Both buffers are assumed to have 20 rows. Setting row 0 of NewByteData to null is
            // what makes later calls re-seed it from OriginalByteData.
            for (int bank = 0; bank < 20; bank++){
                if(includingOriginalByteData){
                    Instance.OriginalByteData[bank] = null;
                }
                Instance.NewByteData[bank] = null;
            }
        }

        /// <summary>
        /// Call before updating Sliders
        /// </summary>
        /// <returns>The for new pump serial async.</returns>
        async Task ClearMemoryForNewPumpSerialAsync(){
            
            var pumpSerialNumber = await PumpCharacteristic.GetPumpSerialAsync();
            
            // The stored serial starts at 0, and PopulateFakeData also sets 0. The first real read
            // therefore clears memory unless the pump reports serial 0.
            if (pumpSerialNumber != PumpSerialNumber){

                // we don't hve a matching pump
                Log.Debug($"New pump found (Serial {pumpSerialNumber}). Removing old schedule data from memory.");

                DisposeSingletonData(true);
            } 

            PumpSerialNumber = pumpSerialNumber;

            Log.Debug($"Pump Serial Number: {PumpSerialNumber}");
        }

    }
}
