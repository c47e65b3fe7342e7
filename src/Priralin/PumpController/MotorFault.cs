/*
 * Maps numeric motor fault codes to display text. The FaultStatus enum fixes which codes are
 * known, and two parallel static lookups turn a code into a short name or a longer help
 * description, both taken from Whitelabel.Strings. Neither lookup holds state, so they can be
 * called in any order. Any code with no case of its own, including None, gets the shared default
 * text. A new code needs an enum member plus a case in both switches, or it shows the default name
 * and help.
 */
using Priralin.PumpController;
using Serilog;

namespace Priralin.PumpController
{
  /// <summary>
  /// Static holder only; there is nothing to instantiate or initialise before calling either
  /// lookup.
  /// </summary>
  public static class MotorFault
  {
    /// <summary>
    /// Member values are explicit and not contiguous, so they must stay equal to the codes the rest
    /// of the program receives. An int outside this list can still be cast to FaultStatus, for
    /// example (FaultStatus)4, and the default branches below then handle it.
    /// </summary>
    public enum FaultStatus
    {
      /// <summary>
      /// Zero means no fault and has no case in either switch, so it yields the default name and
      /// help.
      /// </summary>
      None = 0,
      Overcurrent = 1,
      Overvoltage = 2,
      EarthFault = 3,
      SystemFault = 8,
      UnderVoltage = 9,
      OutputPhaseFault = 11,
      UnderTemperature = 13,
      OverTemperature = 14,
      MotorStalled = 15,
      MotorOverTemperature = 16,
      MotorUnderload_LossOfPrime = 17,
      PowerOverload = 19,
      EEPROMChecksumError = 22,
      WatchdogError = 25,
      BackEMFProtection = 27,
      ThermistorFault = 29,
      SafeTorqueOffFault = 30,
      InternalBusCommunication = 34,
      ApplicationError = 35,
      IGBTTemperatureTooHigh = 41,
      /// <summary>
      /// The leading underscore is there because a C# identifier cannot begin with a digit; the
      /// string keys below repeat it.
      /// </summary>
      _4mAAnalogueInputFault = 50,
      ExternalFault = 51,
      KeypadCommunicationFault = 52,
      FieldbusCommunicationFault = 53,
      FieldbusInterfaceError = 54,
      /// <summary>
      /// Highest listed value; a code above 55 has no member and takes the default text.
      /// </summary>
      Error = 55
    }

    /// <summary>
    /// Returns the short name for a code through a plain switch, where each case returns a string
    /// from Whitelabel.Strings. For example, MotorStalled (15) returns FaultNameMotorStalled, while
    /// an unlisted cast such as (FaultStatus)12 falls through to FaultNameDefault.
    /// </summary>
    public static string GetFaultName(FaultStatus fault)
    {
      switch (fault)
      {
        case FaultStatus.Overcurrent:
          return Whitelabel.Strings.FaultNameOvercurrent;
        case FaultStatus.Overvoltage:
          return Whitelabel.Strings.FaultNameOvervoltage;
        case FaultStatus.EarthFault:
          return Whitelabel.Strings.FaultNameEarthFault;
        case FaultStatus.SystemFault:
          return Whitelabel.Strings.FaultNameSystemFault;
        case FaultStatus.UnderVoltage:
          return Whitelabel.Strings.FaultNameUnderVoltage;
        case FaultStatus.OutputPhaseFault:
          return Whitelabel.Strings.FaultNameOutputPhaseFault;
        case FaultStatus.UnderTemperature:
          return Whitelabel.Strings.FaultNameUnderTemperature;
        case FaultStatus.OverTemperature:
          return Whitelabel.Strings.FaultNameOverTemperature;
        case FaultStatus.MotorStalled:
          return Whitelabel.Strings.FaultNameMotorStalled;
        case FaultStatus.MotorOverTemperature:
          return Whitelabel.Strings.FaultNameMotorOverTemperature;
        case FaultStatus.MotorUnderload_LossOfPrime:
          return Whitelabel.Strings.FaultNameMotorUnderload_LossOfPrime;
        case FaultStatus.PowerOverload:
          return Whitelabel.Strings.FaultNamePowerOverload;
        case FaultStatus.EEPROMChecksumError:
          return Whitelabel.Strings.FaultNameEEPROMChecksumError;
        case FaultStatus.WatchdogError:
          return Whitelabel.Strings.FaultNameWatchdogError;
        case FaultStatus.BackEMFProtection:
          return Whitelabel.Strings.FaultNameBackEMFProtection;
        case FaultStatus.ThermistorFault:
          return Whitelabel.Strings.FaultNameThermistorFault;
        case FaultStatus.SafeTorqueOffFault:
          return Whitelabel.Strings.FaultNameSafeTorqueOffFault;
        case FaultStatus.InternalBusCommunication:
          return Whitelabel.Strings.FaultNameInternalBusCommunication;
        case FaultStatus.ApplicationError:
          return Whitelabel.Strings.FaultNameApplicationError;
        case FaultStatus.IGBTTemperatureTooHigh:
          return Whitelabel.Strings.FaultNameIGBTTemperatureTooHigh;
        case FaultStatus._4mAAnalogueInputFault:
          return Whitelabel.Strings.FaultName_4mAAnalogueInputFault;
        case FaultStatus.ExternalFault:
          return Whitelabel.Strings.FaultNameExternalFault;
        case FaultStatus.KeypadCommunicationFault:
          return Whitelabel.Strings.FaultNameKeypadCommunicationFault;
        case FaultStatus.FieldbusCommunicationFault:
          return Whitelabel.Strings.FaultNameFieldbusCommunicationFault;
        case FaultStatus.FieldbusInterfaceError:
          return Whitelabel.Strings.FaultNameFieldbusInterfaceError;
        case FaultStatus.Error:
          return Whitelabel.Strings.FaultNameWatchdogError;
        // Reached for None and for any number without a member, so the caller gets this default
        // text rather than an exception.
        default:
          return Whitelabel.Strings.FaultNameDefault;
      }
    }

    /// <summary>
    /// Same shape and case order as GetFaultName, but returns the longer FaultDescription help
    /// text. A code added to one switch should be added to the other, or its name and its help will
    /// come from different branches.
    /// </summary>
    public static string GetFaultHelp(FaultStatus fault)
    {
      switch (fault)
      {
        case FaultStatus.Overcurrent:
          return Whitelabel.Strings.FaultDescriptionOvercurrent;
        case FaultStatus.Overvoltage:
          return Whitelabel.Strings.FaultDescriptionOvervoltage;
        case FaultStatus.EarthFault:
          return Whitelabel.Strings.FaultDescriptionEarthFault;
        case FaultStatus.SystemFault:
          return Whitelabel.Strings.FaultDescriptionSystemFault;
        case FaultStatus.UnderVoltage:
          return Whitelabel.Strings.FaultDescriptionUnderVoltage;
        case FaultStatus.OutputPhaseFault:
          return Whitelabel.Strings.FaultDescriptionOutputPhaseFault;
        case FaultStatus.UnderTemperature:
          return Whitelabel.Strings.FaultDescriptionUnderTemperature;
        case FaultStatus.OverTemperature:
          return Whitelabel.Strings.FaultDescriptionOverTemperature;
        case FaultStatus.MotorStalled:
          return Whitelabel.Strings.FaultDescriptionMotorStalled;
        case FaultStatus.MotorOverTemperature:
          return Whitelabel.Strings.FaultDescriptionMotorOverTemperature;
        case FaultStatus.MotorUnderload_LossOfPrime:
          return Whitelabel.Strings.FaultDescriptionMotorUnderload_LossOfPrime;
        case FaultStatus.PowerOverload:
          return Whitelabel.Strings.FaultDescriptionPowerOverload;
        case FaultStatus.EEPROMChecksumError:
          return Whitelabel.Strings.FaultDescriptionEEPROMChecksumError;
        case FaultStatus.WatchdogError:
          return Whitelabel.Strings.FaultDescriptionWatchdogError;
        case FaultStatus.BackEMFProtection:
          return Whitelabel.Strings.FaultDescriptionBackEMFProtection;
        case FaultStatus.ThermistorFault:
          return Whitelabel.Strings.FaultDescriptionThermistorFault;
        case FaultStatus.SafeTorqueOffFault:
          return Whitelabel.Strings.FaultDescriptionSafeTorqueOffFault;
        case FaultStatus.InternalBusCommunication:
          return Whitelabel.Strings.FaultDescriptionInternalBusCommunication;
        case FaultStatus.ApplicationError:
          return Whitelabel.Strings.FaultDescriptionApplicationError;
        case FaultStatus.IGBTTemperatureTooHigh:
          return Whitelabel.Strings.FaultDescriptionIGBTTemperatureTooHigh;
        case FaultStatus._4mAAnalogueInputFault:
          return Whitelabel.Strings.FaultDescription_4mAAnalogueInputFault;
        case FaultStatus.ExternalFault:
          return Whitelabel.Strings.FaultDescriptionExternalFault;
        case FaultStatus.KeypadCommunicationFault:
          return Whitelabel.Strings.FaultDescriptionKeypadCommunicationFault;
        case FaultStatus.FieldbusCommunicationFault:
          return Whitelabel.Strings.FaultDescriptionFieldbusCommunicationFault;
        case FaultStatus.FieldbusInterfaceError:
          return Whitelabel.Strings.FaultDescriptionFieldbusInterfaceError;
        case FaultStatus.Error:
          return Whitelabel.Strings.FaultDescriptionWatchdogError;
        // Shared fallback help for None and unknown codes, matching the default branch of
        // GetFaultName.
        default:
          return Whitelabel.Strings.FaultDescriptionDefault;
      }
    }
  }
}
