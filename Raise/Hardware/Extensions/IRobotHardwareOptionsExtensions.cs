/*
 * Converts options between mutable and read-only forms, returning the same instance when it
 * already has the wanted type, copying or wrapping it otherwise, and passing null through.
 */
using JetBrains.Annotations;

namespace Raise.Hardware.Extensions
{
  [PublicAPI]
  public static class IRobotHardwareOptionsExtensions
  {
    [CanBeNull]
    public static RobotHardwareOptions AsMutable([CanBeNull] this IRobotHardwareOptions options)
    {
      return options == null ? null : options is RobotHardwareOptions
        ? (RobotHardwareOptions)options : new RobotHardwareOptions(options);
    }

    [CanBeNull]
    public static IRobotHardwareOptions AsReadOnly([CanBeNull] this IRobotHardwareOptions options)
    {
      return options == null ? null : options is ReadOnlyRobotHardwareOptions
        ? options : new ReadOnlyRobotHardwareOptions(options);
    }
  }
}
