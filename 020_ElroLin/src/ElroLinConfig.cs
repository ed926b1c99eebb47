namespace ElroLin
{
    public class ElroLinConfig
    {
        private string _sourceFilePath;

        private static ElroLinConfig _default = null;

    }
}
