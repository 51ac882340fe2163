/*
 * Declares five connection modes, valued zero through four in declared order.
 */
namespace App.Records
{
    public enum ConnectionMode
    {
        Mode0 = 0,

        Mode1,

        Mode2,

        Mode3,

        Mode4
    }
}
