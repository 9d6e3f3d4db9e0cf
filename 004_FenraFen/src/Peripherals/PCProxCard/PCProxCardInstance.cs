namespace FenraFen.Peripherals.PCProxCard
{
    /// <summary>
    /// One connected pcProx reader as the SDK reports it.
    /// </summary>
    public struct PCProxCardInstance
    {
        public string partNumber;
        public string vidpid;
        public int luid;
    }

    /// <summary>
    /// Holds one value under the name luid, so readers can be grouped and listed by it.
    /// </summary>
    public class h<T>
    {
        public T luid;

        public h(T luid)
        {
            this.luid = luid;
        }
    }
}
