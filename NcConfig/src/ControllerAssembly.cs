/*
 * Plain holder tying a controller name to its library file, type name and category; the
 * constructor sets all four, and each stays writable.
 */
namespace NcConfig
{
    public class ControllerAssembly
    {
        public ControllerAssembly(string name, string dll, string type, ControllerCategory ctype)
        {
            Name = name;
            Dll = dll;
            Type = type;
            Category = ctype;
        }

        public string Name { get; set; }

        public string Dll { get; set; }

        public string Type { get; set; }

        public ControllerCategory Category { get; set; }

    }
}
