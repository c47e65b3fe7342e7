using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Priralin.PumpController;
using Plugin.BLE.Abstractions.Contracts;
using Serilog;
using Serilog.Events;

namespace Priralin.PumpController
{
  /// <summary>
  /// Reads and writes the pump's schedule memory banks over the AutoScheduler BLE service. Banks
  /// 0-9 hold summer schedules and banks 10-19 hold the matching winter schedules.
  /// </summary>
  public static class PumpSchedule
  {
    /// <summary>
    /// Reads all 20 banks in order, one at a time, and always returns an array of 20 entries. A
    /// bank that fails to read comes back as 56 bytes of 0xFF.
    /// </summary>
    public static async Task<byte[][]> GetAllScheduleDataAsync()
    {
      var scheduleData = new byte[20][];

      Log.Verbose(":: Schedule Byte Data ::");
      for (byte bank = 0; bank < 20; bank++)
      {
        scheduleData[bank] = await GetOneScheduleDataBankAsync(bank);
        scheduleData[bank].PrintBytes();
      }

      return scheduleData;
    }

    /// <summary>
    /// Selects a bank, then reads its 56-byte packet. An all-0xFF read is treated as a failed read
    /// and retried, for up to 21 attempts (attempt 0 through 20).
    /// </summary>
    public static async Task<byte[]> GetOneScheduleDataBankAsync(byte bank)
    {
      // All-0xFF is both the "nothing read yet" marker and the value returned when every attempt
      // fails.
      byte[] checkData = new byte[56];
      for (int i = 0; i < checkData.Length; i++)
      {
        checkData[i] = 0xFF;
      }

      byte[] scheduleData = checkData;
      int attempt = 0;

      // Reset timer to prevent dropped connection during multiple reads/writes
      if (BluetoothManager.HeartbeatTimer != null && BluetoothManager.HeartbeatTimer.Enabled)
      {
        BluetoothManager.HeartbeatTimer.Restart();
      }

      IService service = await BluetoothManager.Instance.Pump.GetServiceAsync(PriralinUUID.ServiceAutoScheduler, CancellationToken.None);
      if (service == null)
      {
        Log.Warning("AutoScheduler Service, Null Ref!");
        return scheduleData;
      }

      ICharacteristic bankChar = await service.GetCharacteristicAsync(PriralinUUID.ScheduleBankSelect);
      ICharacteristic dataChar = await service.GetCharacteristicAsync(PriralinUUID.ScheduleData);

      try
      {
        while (attempt <= 20)
        {
          // The second byte of the bank select value is always zero.
          byte[] bankArr = { bank, 0 };

          // Hold off on sending new commands before read from pump is complete
          await Task.Delay(40);
          var bankSelected = await bankChar.WriteAsync(bankArr);

          // Hold off on sending new commands before read from pump is complete
          await Task.Delay(40);

          // Read schedule data; after a failed bank select the data is another bank's, so the
          // attempt counts as a failed read
          scheduleData = bankSelected ? await dataChar.ReadAsync() : checkData;

          // If we read back data that is different from empty data, break loop and return schedule
          if (!scheduleData.SequenceEqual(checkData))
          {
            return scheduleData;
          }

          // Read operation from pump failed, re-attempt
          attempt++;
        }

        // Last attempt exhausted all remaining attempts, not recoverable
        throw new Exception($"Get data bank {bank} failed after {attempt} attempts");
      }
      catch (Exception e)
      {
        Log.Warning($"GetScheduleData exeption: {e.Message}");
        // Callers see either the data from the last read or the 0xFF marker, never an exception,
        // so they must compare against the marker themselves.
        return scheduleData;
      }
    }

    /// <summary>
    /// Writes up to 54 byte array into schedulae memory bank (54 achieved)
    /// Writes to 2 banks, one for summer, one for winter
    /// </summary>
    public static async Task<bool> WriteDataToBankAsync(byte bank, byte[] data)
    {
      // Only 54 bytes of payload fit after the 2-byte header, and only banks 0-19 exist.
      if (data.Length > 54 || bank > 19)
      {
        return false;
      }

      // Reset timer to prevent dropped connection during multiple reads/writes
      if (BluetoothManager.HeartbeatTimer != null && BluetoothManager.HeartbeatTimer.Enabled)
      {
        BluetoothManager.HeartbeatTimer.Restart();
      }

      IService service = await BluetoothManager.Instance.Pump.GetServiceAsync(PriralinUUID.ServiceAutoScheduler, CancellationToken.None);
      if (service == null)
      {
        return false;
      }
      ICharacteristic bankChar = await service.GetCharacteristicAsync(PriralinUUID.ScheduleBankSelect);
      ICharacteristic dataChar = await service.GetCharacteristicAsync(PriralinUUID.ScheduleData);

      // Bank selection must be written before each data write or read, because the data
      // characteristic acts on whichever bank is currently selected.
      byte[] bankBytes = { bank, 0 };

      byte[] completeSummer = new byte[56];
      byte[] completeWinter = new byte[56];

      bool writeSuccess = false;

      try
      {
        // Write to pump
        writeSuccess = await bankChar.WriteAsync(bankBytes);

        // Hold off on sending new commands before pump register write is complete
        await Task.Delay(50);

        if (writeSuccess)
        {
          // Pad empty bytes to complete 54 bytes
          byte[] correctLength = new byte[54];

          // Shorter input is padded in 3-byte units of FF FF 00. For example, 10 bytes rounds down
          // to 9, so units are written at 9, 12, … 51, overwriting the 10th data byte.
          if (data.Length < correctLength.Length)
          {
            int dlen = data.Length;

            // Copy individual schedule bytes into pad
            data.CopyTo(correctLength, 0);

            byte[] unit = { 0xFF, 0xFF, 0x00 };

            // Round the fill position down to a multiple of 3
            while (dlen % 3 != 0)
            {
              dlen--;
            }

            // Add empty unit bytes to the end of data to complete length to 54 bytes
            while (dlen < 54)
            {
              unit.CopyTo(correctLength, dlen);
              dlen += unit.Length;
            }
          }

          // Create 56 byte packet to send schedule data to summer bank
          // 56 bytes = 2 byte-wide header + 54 byte-wide padded data
          byte[] summerHeader = { 0xAA, bank };

          summerHeader.CopyTo(completeSummer, 0);

          // Exactly 54 bytes are sent as given; anything shorter is sent in its padded form.
          if (data.Length == correctLength.Length)
          {
            data.CopyTo(completeSummer, summerHeader.Length);
          }
          else
          {
            correctLength.CopyTo(completeSummer, summerHeader.Length);
          }

          // Write summer schedule data
          writeSuccess = await dataChar.WriteAsync(completeSummer);

          // Hold off on sending new commands before pump register write is complete
          await Task.Delay(50);

          // Only summer banks (0-9) are mirrored to a winter bank. A write to banks 10-19 updates
          // that bank alone.
          if (bank < 10 & writeSuccess)
          {
            // Pump uses 10 more banks to store and organise winter schedules
            byte[] bankWinterBytes = { (byte)(bank + 10), 0 };
            writeSuccess = await bankChar.WriteAsync(bankWinterBytes);

            // Hold off on sending new commands before read from pump is complete
            await Task.Delay(50);

            if (writeSuccess)
            {
              // Create 56 byte packet to send same schedule data to accompanying winter bank
              // Summer banks 1-10, Winter banks 11-20
              byte[] winterHeader = { 0xAA, (byte)(bank + 10) };

              winterHeader.CopyTo(completeWinter, 0);

              if (data.Length == correctLength.Length)
              {
                data.CopyTo(completeWinter, winterHeader.Length);
              }
              else
              {
                correctLength.CopyTo(completeWinter, winterHeader.Length);
              }

              // Write winter schedule data;
              writeSuccess = await dataChar.WriteAsync(completeWinter);
            }
          }
        }

        // Check data written to pump matches input data
        byte[] checkDataSummer = await GetOneScheduleDataBankAsync(bank);

        if (!checkDataSummer.SequenceEqual(completeSummer))
        {
          Log.Warning("(PumpSchedule) Bank Write Failed, New Data:");
          completeSummer.PrintBytes(LogEventLevel.Warning);

          Log.Warning("(PumpSchedule) Original Data:");
          checkDataSummer.PrintBytes(LogEventLevel.Warning);
          return false;
        }

        Log.Verbose($"(PumpSchedule) Bank {bank} Write Success, Check Data:");
        completeSummer.PrintBytes();

        // Check data written to pump for winter bank
        if (bank < 10)
        {
          byte[] checkDataWinter = await GetOneScheduleDataBankAsync((byte)(bank + 10));
          if (!checkDataWinter.SequenceEqual<byte>(completeWinter))
          {
            Log.Warning("(PumpSchedule) Bank Write Failed, New Data:");
            completeWinter.PrintBytes(LogEventLevel.Warning);

            Log.Warning("(PumpSchedule) Original Data:");
            checkDataWinter.PrintBytes(LogEventLevel.Warning);
            return false;
          }
        }
      }
      catch (Exception e)
      {
        Log.Warning($"SetScheduleDataBank exeption: {e.Message}");
        return false;
      }

      // Reached only if both verifications match, and returns the result of the last BLE write.
      return writeSuccess;
    }
  }
}
