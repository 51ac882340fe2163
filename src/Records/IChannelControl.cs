namespace App.Records {
    /// <summary>
    /// SpecialName flags IsCancelled in metadata, so compilers and tools may treat it specially.
    /// </summary>
    public interface IChannelControl {
        void Update(int p0, int p1);
        void Update(int p0);
        void SetMessage(string p0);

        [System.Runtime.CompilerServices.SpecialName]
        bool IsCancelled();
        void Cancel();
    }
}
