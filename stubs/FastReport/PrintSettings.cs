// Stand-in for FastReport's PrintSettings: only the printer name, which the rendered files are named after.
namespace FastReport
{
    public class PrintSettings
    {
        public string Printer { get; set; }
    }
}
