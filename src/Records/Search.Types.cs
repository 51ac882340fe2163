/*
 * Declares three enums with explicit numeric values; FeatureFlags lacks a Flags attribute.
 */
namespace App.Records
{
    public enum RetryLevel
    {
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        /// <summary>
        /// Values jump from 5 to 30, so casting 6 gives an unnamed value.
        /// </summary>
        Level30 = 30,
        Level40 = 40
    }
    public enum FeatureFlags
    {
        Setting1 = 1,
        Setting3 = 3,
        Setting5 = 5,
        Setting9 = 9,
        Setting17 = 17,
        Setting32 = 32,
        Setting96 = 96,
        Setting160 = 160,
        Setting288 = 288,
        /// <summary>
        /// Declared after Setting288, so FeatureFlags order is not numeric order.
        /// </summary>
        Setting256 = 256,
        Setting1024 = 1024,
        Setting2048 = 2048,
        Setting6144 = 6144,
        Setting8192 = 8192,
        Setting24576 = 24576,
        Setting40960 = 40960,
        Setting73728 = 73728,
        Setting139264 = 139264,
        Setting270336 = 270336,
        Setting532480 = 532480,
        Setting1048576 = 1048576,
        Setting2097152 = 2097152
    }

    public enum ResponseMode
    {
        /// <summary>
        /// Default is 0 and Compact is 1 implicitly.
        /// </summary>
        Default,
        Compact,
        Extended = 30,
        Verbose = 40,
    }
}
