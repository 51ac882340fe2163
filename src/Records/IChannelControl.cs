/*
 * Declares channel control: range and value updates, a status message, and cancellation.
 */
namespace App.Records {
    public interface IChannelControl {
        void Update(int minimum, int maximum);
        void Update(int value);
        void SetMessage(string message);

        bool IsCancelled();
        void Cancel();
    }
}
