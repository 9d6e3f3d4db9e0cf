namespace FoxGeneric.Classes
{
    /// <summary>
    /// A sound that can be chosen for a scan result: the name shown and the file it plays ("" for
    /// no sound).
    /// </summary>
    public class SoundFiles
    {
        public SoundFiles(string Description, string FilePath)
        {
            this.Description = Description;
            this.FilePath = FilePath;
        }

        public string Description { get; private set; }
        public string FilePath { get; private set; }
    }
}
