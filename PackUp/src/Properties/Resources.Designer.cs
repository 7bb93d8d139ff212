using System.Globalization;
using System.Resources;

namespace PackUp.Properties
{
    /// <summary>
    /// Strings of Resources.resx; Culture set by "-l" picks the language, the neutral text is Chinese.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PackUp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Msg_WarningTitle => ResourceManager.GetString("Msg_WarningTitle", Culture);

        internal static string Ex_PackDirIllogicality => ResourceManager.GetString("Ex_PackDirIllogicality", Culture);

        internal static string Ex_SoftDirNotExist => ResourceManager.GetString("Ex_SoftDirNotExist", Culture);

        internal static string Ex_LanguageFileEx => ResourceManager.GetString("Ex_LanguageFileEx", Culture);

        internal static string Ex_InvalidFile => ResourceManager.GetString("Ex_InvalidFile", Culture);

        internal static string Ex_SetupToolNotExist => ResourceManager.GetString("Ex_SetupToolNotExist", Culture);
    }
}
