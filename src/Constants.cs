/*
 * Holds the app-wide names and web addresses. The privacy policy address and the API base address
 * are both built from the live website root. AppVersion is read from this assembly's own name.
 */
using System.Reflection;

namespace NorviBex
{
    public class Constants
    {
        public static string UppercaseApplicationName => ApplicationName.ToUpper();

        public const string AndroidApplicationName = "NorviBex";
        public const string ApplicationName = "NorviBex";
        public const string LiveWebsite = "https://www.cricket-coaching.example/";
        public const string LivePrivacyPolicyUrl = LiveWebsite + "Privacy.aspx?no_header&no_smart_banner";

        /// <summary>
        /// This is a static field, so it is set once when the class is first used; its value is the
        /// assembly's version number.
        /// </summary>
        public static string AppVersion = new AssemblyName(typeof (Constants).GetTypeInfo().Assembly.FullName).Version.ToString();
        public class WebService
        {
            public const string LiveContentDirectory = "https://www.cricket-coaching.example/Admin/";
            public const string CookieName = ".CoachManagement.Web";
            public const string ContentLibraryResource = "ContentLibrary";
            public const string ScheduleResource = "Schedule";
            public const string ContactsResource = "Contacts";
            public const string LiveUrl = LiveWebsite + "MobileApi/";
        }
    }
}
