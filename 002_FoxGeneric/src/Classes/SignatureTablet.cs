namespace FoxGeneric.Classes
{
    /// <summary>
    /// A set of signature tablet prompt texts: its key in the settings ("" for the default text)
    /// and the name shown for it.
    /// </summary>
    public class SignatureTablet
    {
        public SignatureTablet(string Key, string Description)
        {
            this.Key = Key;
            this.Description = Description;
        }

        public string Key { get; private set; }
        public string Description { get; private set; }
    }
}
