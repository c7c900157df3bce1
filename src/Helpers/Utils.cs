/*
 * Static helpers used across the app: converters for database cell values, normalization of animal
 * identifiers into a two-letter state prefix plus digits, update checks, HTTP reachability probes,
 * XML and CSV/Excel conversion, rich text for version notes, and progress-bar updates.
 * FullFillAnimalId does the identifier work, and SplitAnimalForReport feeds it and then splits the
 * state back off. For update checks, GetVersionData fetches the remote versions and
 * checkVersionIsNew compares them with the installed package and with an info version that
 * InfoVersionUpdate keeps in local settings. The progress helpers read and write the shared
 * AppDataDAO.Instance, choosing a bar by a species code string.
 */
using ExcelDataReader;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using winreg.Helpers.DAO;
using winreg.Helpers.PlisApiModel;
using winreg.Model;
using Windows.ApplicationModel;
using Windows.Security.Credentials.UI;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.System;
using Windows.System.Profile;
using Windows.UI;
using XAct;

namespace winreg.Helpers
{
    public class Utils
    {
        /// <summary>
        /// Page opened by openLatestVersionOnBrowser.
        /// </summary>
        private static Uri latestVersionUri = new Uri("https://downloads.example/stiah/soft/Winreg/latest.msix");
        /// <summary>
        /// Page opened by openWinRegLearningOnBrowser.
        /// </summary>
        private static Uri winRegLearningUri = new Uri("https://downloads.example/stiah/soft/Winreg/instruktazne-videa.html");

        /// <summary>
        /// LocalSettings key that InfoVersionUpdate writes and checkVersionIsNew reads, so the
        /// stored info version and the check always refer to the same entry.
        /// </summary>
        private static string plisInfoVersionKey = "plisInfoVersion";

        /// <summary>
        /// Matches the second link markup, _url_text:'…' url:'…'_url_, and captures the link text
        /// and target in named groups. The lazy quantifiers stop each capture at the nearest quote
        /// that lets the rest of the pattern match, so two tags on one line stay separate.
        /// Singleline lets a capture span line breaks.
        /// </summary>
        private static readonly Regex UrlTagRegex2 = new Regex(
    @"_url_text:'(?<text>.*?)'\s+url:'(?<url>.*?)'_url_",
    RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Matches the first link markup read by generateVersionDescription, which opens and closes
        /// with &lt;/url&gt;. Both markups use the same text and url group names, so the two loops
        /// there read them the same way.
        /// </summary>
        private static readonly Regex UrlTagRegex = new Regex(
            @"</url>text:'(?<text>.*?)'\s+url:'(?<url>.*?)'</url>",
            RegexOptions.Compiled | RegexOptions.Singleline);


        /// <summary>
        /// One client is reused by every CheckForInternetConnection call instead of being created
        /// per call. It keeps the default 100-second timeout.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Returns true only for a 200 response from a fixed host. EnsureSuccessStatusCode throws
        /// on any non-2xx status, and the catch turns that into false. The else branch turns other
        /// 2xx codes, such as 204, into false as well. Network errors and timeouts also end in the
        /// catch, and every outcome is written to the log.
        /// </summary>
        public static async Task<bool> CheckForInternetConnection()
        {
            LogMessage.Instance.SaveLogMessage("Info", "CheckForInternetConnection");

            try
            {
                using (HttpResponseMessage response = await client.GetAsync("http://www.cehz.sk//"))
                {
                    response.EnsureSuccessStatusCode();
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "CheckForInternetConnection - success");
                        return true;
                    }
                    else
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "CheckForInternetConnection - failed");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CheckForInternetConnection", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a flag column. DBNull gives false and the text "1" gives true. Any other value
        /// goes through bool.TryParse, so "True" or "false" in any letter case work, while "0",
        /// "yes" or unparsable text give false. The value must not be null, because ToString is
        /// called on it.
        /// </summary>
        public static bool setDbNullToBool(object value)
        {
            if (value == DBNull.Value) { return false; }
            if (value.ToString() == "1") { return true; }

            bool resPom = false;
            bool.TryParse(value.ToString(), out resPom);

            return resPom;
        }

        /// <summary>
        /// DBNull becomes an empty string, and other values use their ToString form. A null value
        /// throws at ToString.
        /// </summary>
        public static string setDbNullToEmpty(object value)
        {
            if (value == DBNull.Value) { return string.Empty; }

            return value.ToString();
        }

        /// <summary>
        /// Returns default(T) for null or DBNull, which is 0, false or null. Otherwise the cast is
        /// an unboxing or reference cast, so the stored type must match T exactly: a boxed int read
        /// as long throws InvalidCastException.
        /// </summary>
        public static T ConvertFromDBVal<T>(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return default(T); // returns the default value for the type
            }
            else
            {
                return (T)obj;
            }
        }

        /// <summary>
        /// DBNull gives 0. Any other value must be a boxed double: a boxed float, decimal or int
        /// throws InvalidCastException at the cast, and null throws NullReferenceException.
        /// </summary>
        public static double setDbNullToDouble(object value)
        {
            if (value == DBNull.Value) return 0;
            var val = (double)value;
            return val;
        }

        /// <summary>
        /// Null and DBNull both give zero. Any other value must be a boxed decimal, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public static decimal setDbNullToDecimal(object value)
        {
            if (value == null) return Decimal.Zero;
            if (value == DBNull.Value) return Decimal.Zero;
            var val = (decimal)value;
            return val;
        }

        /// <summary>
        /// Null and DBNull give 0. Any other value must be a boxed float; a boxed double or int
        /// makes the cast throw.
        /// </summary>
        public static float setDbNullToFloat(object value)
        {
            if (value == null) return 0;
            if (value == DBNull.Value) return 0;
            var val = (float)value;
            return val;
        }

        /// <summary>
        /// DBNull gives 0. Any other value must be a boxed int, and null makes the unboxing throw
        /// NullReferenceException.
        /// </summary>
        public static int setDbNullToInt(object value)
        {
            if (value == DBNull.Value) return 0;
            var val = (int)value;
            return val;
        }

        /// <summary>
        /// Parses text to int. Null, empty, non-numeric ("12a") or out-of-range text gives 0.
        /// Surrounding spaces are accepted, so " 42 " gives 42.
        /// </summary>
        public static int setNullToInt(string value)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            int resPom = 0;
            int.TryParse(value, out resPom);
            return resPom;
        }

        /// <summary>
        /// DBNull gives 0. Any other value must be a boxed ulong, so a boxed long or int throws
        /// InvalidCastException.
        /// </summary>
        public static ulong setDbNullToInt64(object value)
        {
            if (value == DBNull.Value) return 0;
            var val = (ulong)value;
            return val;
        }

        public static DateTime setDbNullToDateTime(object value, string dateFormat)
        {
           

            // DBNull maps to DateTime.MinValue. Any other value must be a boxed DateTime, or the
            // cast throws.
            if (value == DBNull.Value) return DateTime.MinValue;
            var val = (DateTime)value;
            return val;
        }

        /// <summary>
        /// Turns null into DBNull.Value, so the value can be written as a database NULL.
        /// </summary>
        public static object setNullToDbNull(object value)
        {
            if (value == null) { return DBNull.Value; }
            return value;
        }

        /// <summary>
        /// Inverse of setNullToDbNull: a DBNull read from a row becomes a plain null.
        /// </summary>
        public static object setdbNullToNull(object value)
        {
            if (value == DBNull.Value) { return null; }
            return value;
        }
   
        /// <summary>
        /// Builds a 14-character identifier: a two-letter uppercase state prefix followed by the
        /// rest of the code, left-padded with zeros. The warning parameter collects messages for
        /// the caller. An empty string comes back for empty input or for a code with characters
        /// other than letters and digits. Example: "SK123" splits into "SK" and "123", which is
        /// padded to "000000000123", giving "SK000000000123". A code with no letter prefix, such as
        /// "035002056425343", gets "SK" and is then cut to 14 characters: "SK035002056425".
        /// </summary>
        public static string FullFillAnimalId(string animalCode, ref string warning)
        {
            if (string.IsNullOrEmpty(animalCode)) { return ""; }

            bool countryCodeOCISNr = long.TryParse(animalCode, out long resultCodeEnlargeTest);
            // When the code is exactly 16 characters and parses as a long, its first three
            // characters (as taken by Left) are looked up as countryCode through CountriesDAO. If
            // a replacement comes back, it takes the place of those characters. If the lookup
            // returns null, the code continues unchanged.
            if (animalCode.Length == 16 && countryCodeOCISNr)
            {
                //17.7.2024 (28.6.2024 otázka, ako sa vie pse kódmi zvierat, kde číslo štátu je OCIS a nie sme schopní to v SWREGu skontrolovať
                //V Q1 2025 sme menili platformap tak pridávame takúto školil javu pre eRegisy
                //ukste v DB je tabulka na preklad a ak existuje preklad tak sa kod zmeni. Ak nie je tak sa necha povodny kod a porovnava sa s 12 miestným LEI kodom 
                var countryCode = animalCode.Left(3);
                var cdao = new CountriesDAO();
                var newCountryCode = cdao.getCountriesCodeByCountryNr(countryCode);
                if (newCountryCode != null)
                {
                    animalCode = newCountryCode + animalCode.Substring(countryCode.Length);
                }
            }

            //toto not null kontroluje, ak prišlo sem len 0cko
            if (string.IsNullOrEmpty( animalCode)){ return ""; }

            // res holds the two-letter state prefix that ends up in front of the result.
            String res = "";
            // Without two leading letters, the code has no prefix, "SK" is assumed and the whole
            // code is kept as the rest. Otherwise the two letters are uppercased and cut off.
            // char.IsLetter also accepts letters outside A–Z, so "ÖB…" yields the prefix "ÖB",
            // which the regex check below then warns about.
            if (animalCode.Length < 2 || !animalCode.Substring(0,2).All(char.IsLetter))
            { res = "SK"; }
            else {res = animalCode.Substring(0, 2).ToUpper();
                
                animalCode = animalCode.Substring(2);
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(res, @"^[A-Z]+$")){}
            else
            {
                warning = "Npodporovaný kód štátu.";
            }
            // Left-pads the rest with zeros until prefix plus rest has at least 14 characters.
            // This also guarantees that the final Substring(0, 14) has enough characters. A rest
            // that is already long enough is left as is.
            while (true)//ovce 035002056425343  => 35002056425343 preto doplnujem o nuly
            {
                if (animalCode.Length + res.Length >= 14) { break; }
                animalCode = "0" + animalCode;
            }

            // Any character that is not a letter or digit ends processing with an empty result and
            // replaces any earlier warning.
            if (!System.Text.RegularExpressions.Regex.IsMatch(animalCode, @"^[a-zA-Z0-9]+$"))
            {
                warning = "Nepovolené špeciálne znaky";
                return "";
            }
            // Letters after the prefix are allowed but reported. The message is appended on a new
            // line when a warning already exists.
            if (!System.Text.RegularExpressions.Regex.IsMatch(animalCode, @"^[0-9]+$"))
            {
                if(String.IsNullOrEmpty(warning))
                {
                    warning = "Kód obsahuje písmená.";
                }
                else
                {
                    warning += Environment.NewLine + "Kód obsahuje písmená";
                    
                }
            }
                // Characters past the 14th are dropped, so longer codes lose their trailing
                // characters.
                return (res + animalCode).Substring(0,14);
        }

        /// <summary>
        /// Raises the serial number that ends a report code ("AB1 2024.03.07/KY/5") by offset, so the
        /// further reports of one batch get the next numbers: offset 2 gives "AB1 2024.03.07/KY/7".
        /// </summary>
        public static string OffsetReportCode(string kod, int offset)
        {
            // Without a slash, LastIndexOf returns -1 and the whole code is parsed as the number.
            // A tail that is not an integer makes int.Parse throw FormatException.
            int slash = kod.LastIndexOf('/');
            return kod.Substring(0, slash + 1) + (int.Parse(kod.Substring(slash + 1)) + offset).ToString();
        }

        /// <summary>
        /// Normalizes an animal code for a report and splits it. A non-empty State is put in front
        /// of the code, FullFillAnimalId builds the 14-character form, State receives its first two
        /// letters, and the remaining characters are returned. The warning from the normalization
        /// is discarded. Example: State "SK" with "AT1234567890123" strips to "1234567890123",
        /// becomes "SK1234567890123" and is cut to "SK123456789012". State is then "SK" and
        /// "123456789012" is returned.
        /// </summary>
        public static string SplitAnimalForReport(string animalCode, ref string State)
        {
            if(!string.IsNullOrEmpty(State) && !string.IsNullOrEmpty(animalCode) )
            {
                // Codes of up to 12 characters are taken as bare numbers and only get the prefix.
                if (animalCode.Length<=12)
                {
                    animalCode = State + animalCode;
                }
                else
                {
                    // For longer codes, leading characters are dropped one at a time until the
                    // remaining suffix parses as Int64. This removes a letter prefix the code may
                    // already carry before State is put in front.
                    var checker = false;
                    int countStart = 0;
                    while (checker==false)
                    {
                        checker = Int64.TryParse(animalCode.Substring(countStart), out long resultCodeEnlargeTest);
                        if (!checker) { countStart=countStart+1; }

                    }
                    animalCode = State + animalCode.Substring(countStart);
                }
                
            }

            string warning = "";
            var enlargeCode = FullFillAnimalId(animalCode, ref warning);
            // State is only overwritten when the normalization produced at least two characters.
            // An empty result leaves State unchanged and the method returns "".
            if(enlargeCode.Length>1)
            {
                State = enlargeCode.Substring(0, 2).ToUpper();
            }

            if (enlargeCode.Length > 2)
            {
                return enlargeCode.Substring(2);
            }

            return "";
            
        }

        /// <summary>
        /// Returns the first two characters uppercased, so "sk123" gives "SK". Null or
        /// single-character input gives "".
        /// </summary>
        public static string SplitStatForReport(string Stat)
        {
            if (!string.IsNullOrEmpty(Stat) && Stat.Length>1)
            {
                return Stat.Substring(0, 2).ToUpper();
            }

            return "";
        }

        /// <summary>
        /// Returns the text before the first space, so "AB CD" gives "AB". Text without a space is
        /// returned whole.
        /// </summary>
        public static string SplitSheepRace(string raceValue)
        {
            if (string.IsNullOrEmpty(raceValue)) { return ""; }
             var n = raceValue.Split(' ');
            if (n.Length == 0) { return "";  }
                return n[0];
        }

        //18.05.2022 parsing from format to rigt format
        public static DateTime parseDateToFormat( string datum, string format )
        {
            
            // All spaces are removed before the exact parse, so the format must be written without
            // spaces too. For example, "12.05.2022 00:00:00" becomes "12.05.202200:00:00", which
            // "dd.MM.yyyy" rejects. Any failure, including a null datum, is logged with the input
            // and the format and rethrown as a FormatException that does not carry the original
            // exception.
            try
            {
                //Musi byt EXACT aj medzi dvojba, lebo parsovalo do formatu napriklad 12.05.202200:00:00 ako format: dd.MM.YYYY
                return DateTime.ParseExact( datum.Replace(" ",""), format, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "parseDateToFormat Nepodarilo sa sparsovat datum: " + datum + " na format: " + format, e.Message);
                throw new FormatException("The input string is not in the correct format.");
            }
        }

        /// <summary>
        /// Writes a string to the app's LocalSettings, which persist between runs. The add and
        /// overwrite branches leave the same stored value. Only ConfigurationErrorsException is
        /// caught, so any other exception from the settings store reaches the caller.
        /// </summary>
        public static void AddOrUpdateAppSettings(string key, string value)
        {
            try
            {
                var settings = ApplicationData.Current.LocalSettings;
                if (settings.Values[key] == null)
                {
                    settings.Values.Add(key, value);
                }
                else
                {
                    settings.Values[key] = value;
                }
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                Console.WriteLine("Error writing app settings");
            }
        }

        /// <summary>
        /// Builds the download location of a package version from a dotted version string. Anything
        /// other than exactly four dot-separated parts gives null. The parts are inserted as given,
        /// without checking that they are numbers.
        /// </summary>
        public static string GetNewVersionUrlOvce(string maxVersion)
        {

            if(string.IsNullOrEmpty(maxVersion)) { return null; }
            var versionParts = maxVersion.Split('.');
            if(versionParts.Length!=4) { return null; }

            var v1=versionParts[0];
            var v2=versionParts[1];
            var v3=versionParts[2];
            var v4=versionParts[3];

            string newVersioUrl = $"https://downloads.example/stiah/soft/Winreg/OV/winreg_{v1}.{v2}.{v3}.{v4}_x64_Test/winreg_{v1}.{v2}.{v3}.{v4}_x64.msix";
            return newVersioUrl;
        }

        /// <summary>
        /// Returns the stored string for the key. It is null when the key is absent or holds a
        /// non-string value (the as cast), and "" only when reading the settings throws.
        /// </summary>
        public static string getLocalSettingsValue(string valueName)
        {
            string textInfo = "";
            try
            {
                var settings = ApplicationData.Current.LocalSettings;
                 textInfo = settings.Values[valueName] as string;
            }
            catch (Exception)
            {
            }
            return textInfo;
        }

        /// <summary>
        /// Probes a URL with a HEAD request on a new client that has the default timeout. It
        /// returns true only for a 2xx status; other statuses, invalid URLs and network errors give
        /// false.
        /// </summary>
        internal static async Task<bool> UrlIsValid(string newVersioUrl)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.SendAsync(new HttpRequestMessage(HttpMethod.Head, newVersioUrl));
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }

                    return false;
                }
            }

            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Like UrlIsValid, but each request is limited to 5 seconds, and a server that fails or
        /// refuses HEAD gets a second try with GET. The GET finishes as soon as the headers arrive
        /// (ResponseHeadersRead), and the response is disposed unread, so no body is downloaded for
        /// the check.
        /// </summary>
        internal static async Task<bool> UrlIsValidAsync(string url)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    // HEAD attempt
                    try
                    {
                        using (var headRequest = new HttpRequestMessage(HttpMethod.Head, url))
                        using (var response = await client.SendAsync(headRequest))
                        {
                            if (response.IsSuccessStatusCode) return true;
                        }
                    }
                    catch
                    {
                        // ignore and fall back to GET below
                    }

                    // GET fallback reading headers only
                    using (var getRequest = new HttpRequestMessage(HttpMethod.Get, url))
                    using (var response = await client.SendAsync(getRequest, HttpCompletionOption.ResponseHeadersRead))
                    {
                        return response.IsSuccessStatusCode;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Pretty-prints XML by parsing it and letting XDocument.ToString indent it; ToString
        /// leaves out the XML declaration. Input that cannot be parsed is logged and returned
        /// unchanged.
        /// </summary>
        public static string FormatXml(string xml)
        {
            try
            {
                XDocument doc = XDocument.Parse(xml);
                return doc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa naformatovat xml", ex.Message);
                return xml;
            }
        }
        /// <summary>
        /// Serializes an object to an XML string headed by a DOCTYPE whose system identifier names
        /// the DTD file given by cehzDTDType. The DOCTYPE has to be written before the serializer
        /// emits the root element. Utf8StringWriter makes the XML declaration say utf-8, while the
        /// result is still an ordinary .NET string.
        /// </summary>
        public static string Serialize<T>(T dataToSerialize, string cehzDTDType)
        {
            try
            {
                var stringwriter = new Utf8StringWriter();

                using (XmlWriter xw = XmlWriter.Create(stringwriter))
                {

                    xw.WriteDocType("CEHZ", "-//CEHZ Mapping DTD 1.0//EN", string.Format("http://www.cehz.sk/dtd/{0}.dtd",cehzDTDType), null);

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T), string.Empty);

                    xmlSerializer.Serialize(xw, dataToSerialize);
                    return stringwriter.ToString();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds item unless the list already contains it. Contains uses Equals, so reference types
        /// without an override are compared by reference. A null list is replaced by a new one
        /// through ref, and the caller's variable sees it. Returns true when the item was added and
        /// false for a duplicate.
        /// </summary>
        public static bool AddToList<T>(T item,ref List<T> list)
        {
            if(list == null) {
                list = new List<T>();
                list.Add(item);
                return true;
            }

            if(list.Count == 0 ) {
                list.Add(item);
                return true;
            }

            if(!list.Contains(item))
            {
                list.Add(item);
                return true;
            }

            return false;

        }

        private static PlisVersions getLastVersion_new(ushort major, ushort minor, ushort build, ushort revision)
        {

            try
            {
                if(AppDataDAO.Instance.offlineMode) { return null; }
               var build_pombyed = build + 1;
                //URi pre novu verziu aplikacii je v tvare:
                // https://downloads.example/stiah/soft/Winreg/OV/winreg_3.3.23.xx_x64_Test/winreg_3.3.23.33_x64
                //pri cislovaní je problém, ked mozeme mat 3.3.24.0 ale aj 3.3.23.25, to znamena, ze cislo verzie a revizie sa prekazne.
                //Preto musime v cykle ist po jednótlivých číslach a overiť testovaním platného linku 
                //když narazím na prekurknutie bodu 25 tak potom už nieje ziadna platna nova verzia

                string prevVersion = "";
                string newVersioUrl;
                Task<bool> urlExist = null;
                do
                {
                    prevVersion = major.ToString() + "." + minor.ToString() + "." + build_pombyed.ToString() + "." + revision.ToString();

                    newVersioUrl = Utils.GetNewVersionUrlOvce(prevVersion);
                    urlExist = Task.Run(() => UrlIsValid(newVersioUrl));
                    urlExist.Wait();
                    build_pombyed++;
                }
                while (urlExist.Result);

                if(build_pombyed-2 <= build)
                {
                    return null;
                }

                PlisVersions res = new PlisVersions();
                res.data = new List<PlisVersionsData>();
                res.data.Add( new PlisVersionsData() { TYPE = "Version", MAJOR = major, MINOR = minor, BUILD = build_pombyed - 2, RELEASE = revision, DESCRIPTION = "" });
                return res;
                
            }

            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Asks PlisApiHelper for the newest versions relative to the installed package. The first
        /// "Info" entry fills the info fields and the first "Version" entry fills the version
        /// fields; later entries of the same TYPE are ignored. The strings are built in
        /// MAJOR.MINOR.RELEASE.BUILD order. A missing or empty response gives null. A response
        /// without one of the entries leaves that half of the struct at defaults, including a null
        /// string.
        /// </summary>
        public static appVersionData? GetVersionData()
        {
            appVersionData resultObj = new appVersionData();

            var responseData = PlisApiHelper.getLastVersion_new(Package.Current.Id.Version.Major, Package.Current.Id.Version.Minor, Package.Current.Id.Version.Build, Package.Current.Id.Version.Revision);


            if (responseData != null && responseData.data != null && responseData.data.Count > 0)
            {
                var infoVersionData = responseData.data.Find(x => x.TYPE == "Info");

                if (infoVersionData != null)
                {
                    resultObj.infoMajor = infoVersionData.MAJOR;
                    resultObj.infoMinor = infoVersionData.MINOR;
                    resultObj.infoRelease = infoVersionData.RELEASE;
                    resultObj.infoBuild = infoVersionData.BUILD;
                    resultObj.infoString = string.Format("{0}.{1}.{2}.{3}", infoVersionData.MAJOR, infoVersionData.MINOR, infoVersionData.RELEASE, infoVersionData.BUILD);
                    resultObj.infoDescripption = infoVersionData.DESCRIPTION;
                }

                var appVersionData = responseData.data.Find(x => x.TYPE == "Version");

                if (appVersionData != null)
                {
                    resultObj.versionMajor = appVersionData.MAJOR;
                    resultObj.versionMinor = appVersionData.MINOR;
                    resultObj.versionRelease = appVersionData.RELEASE;
                    resultObj.versionBuild = appVersionData.BUILD;
                    resultObj.versionString = string.Format("{0}.{1}.{2}.{3}", appVersionData.MAJOR, appVersionData.MINOR, appVersionData.RELEASE, appVersionData.BUILD);
                    resultObj.versionDescripption = appVersionData.DESCRIPTION;
                }

                return resultObj;
            }

            return null;
        }

        /// <summary>
        /// Returns the remote app version string, or "" when no data came back. The result is null
        /// when the data had no "Version" entry.
        /// </summary>
        public static string getLastVersion()
        {
            var versionData = GetVersionData();

            if (versionData == null)
            {
                return "";
            }

            return versionData.Value.versionString;
        }

        /// <summary>
        /// Returns only the app-version flag of the full check; the info flag and the version data
        /// are dropped.
        /// </summary>
        public static bool checkVersionIsNew()
        {
            bool resultIsNotNewVersion = false;
            bool resultIsNotNewInfo = false;
            var result = checkVersionIsNew(ref resultIsNotNewVersion, ref resultIsNotNewInfo);
            return resultIsNotNewVersion;
        }
        /// <summary>
        /// Stores the given info version under plisInfoVersionKey, so later calls to
        /// checkVersionIsNew compare the server's info version against it.
        /// </summary>
        public static void InfoVersionUpdate(string newInfoVersion)
        {
            AddOrUpdateAppSettings(plisInfoVersionKey, newInfoVersion);
        }

        /// <summary>
        /// Sets both flags from GetVersionData and returns that data. Both flags start false, so an
        /// empty response leaves them false and returns null.
        /// </summary>
        public static appVersionData? checkVersionIsNew(ref bool versionIsNew, ref bool infoVersionIsNew)
        {
            versionIsNew = infoVersionIsNew = false;

            var responseData = GetVersionData();

            if (responseData == null)
            {
                infoVersionIsNew = false;

                return null; ;
            }

            //test na Info obsah

            if (!string.IsNullOrEmpty(responseData.Value.infoString))
            {
                // An empty or missing stored info version counts as new info. A stored value that
                // does not split into four parts leaves the flag false.
                var downloadInfoText = getLocalSettingsValue(plisInfoVersionKey);


                if(!string.IsNullOrEmpty( downloadInfoText )) {

                    var downloadInfoParts = downloadInfoText.Split('.');
                    if (downloadInfoParts != null && downloadInfoParts.Length == 4)
                    {
                        var downloadInfoMajor = 0;
                        var downloadInfoMinor = 0;
                        var downloadInfoRelease = 0;
                        var downloadInfoBuild = 0;

                        int.TryParse(downloadInfoParts[0], out downloadInfoMajor);
                        int.TryParse(downloadInfoParts[1], out downloadInfoMinor);
                        int.TryParse(downloadInfoParts[2], out downloadInfoRelease);
                        int.TryParse(downloadInfoParts[3], out downloadInfoBuild);

                        //ak ze nova verzia Info obsahu aplikacie
                        if (downloadInfoMajor < responseData.Value.infoMajor || downloadInfoMinor < responseData.Value.infoMinor || downloadInfoRelease < responseData.Value.infoRelease || downloadInfoBuild < responseData.Value.infoBuild)
                        {
                            infoVersionIsNew = true;
                        }
                    }


                }
                else
                {
                    infoVersionIsNew = true;
                }

            }
            
            if (!string.IsNullOrEmpty(responseData.Value.versionString))
            {
                //ak ze je novsia verzia appki
                if (responseData.Value.versionMajor > Package.Current.Id.Version.Major ||
                   (responseData.Value.versionMajor <= Package.Current.Id.Version.Major && responseData.Value.versionMinor > Package.Current.Id.Version.Minor) ||
                   (responseData.Value.versionMajor <= Package.Current.Id.Version.Major && responseData.Value.versionMinor <= Package.Current.Id.Version.Minor && responseData.Value.versionRelease > Package.Current.Id.Version.Build) ||
                   (responseData.Value.versionMajor <= Package.Current.Id.Version.Major && responseData.Value.versionMinor <= Package.Current.Id.Version.Minor && responseData.Value.versionRelease <= Package.Current.Id.Version.Build && responseData.Value.versionBuild > Package.Current.Id.Version.Revision))
                {
                    versionIsNew = true;
                }
            }

            return responseData;
        }

        /// <summary>
        /// Flat result of GetVersionData. The version fields come from the "Version" entry and the
        /// info fields from the "Info" entry, each with a dotted string and a description.
        /// </summary>
        public struct appVersionData
        {
            public int versionMajor;
            public int versionMinor;
            public int versionRelease;
            public int versionBuild;
            public string versionString;
            public string versionDescripption;

            public int  infoMajor;
            public int infoMinor;
            public int infoRelease;
            public int infoBuild;
            public string infoString;
            public string infoDescripption;
        }
        /// <summary>
        /// async void, so the caller cannot await the launch. Its result, which says whether a
        /// handler opened the page, is ignored.
        /// </summary>
        internal static async void openLatestVersionOnBrowser()
        {
            await Launcher.LaunchUriAsync(latestVersionUri);
        }
        /// <summary>
        /// Same as openLatestVersionOnBrowser, for the learning page.
        /// </summary>
        internal static async void openWinRegLearningOnBrowser()
        {
            await Launcher.LaunchUriAsync(winRegLearningUri);
        }
        //-------------------------------parsovanie csv obecne

        //pomocna na odellovanie CSV líniek, ktore maju vnutri sa uvodzovky aj čiarky
        //bez tejto funkcie pri takom CSV parsovaní pravý stĺpec nebol ŠS - takyto problém
        public static string[] ParseCsvLine(string line)
        {
            // Splits one CSV line on commas that are outside quotes. A doubled quote inside a
            // quoted field yields one literal quote. Other quotes only toggle quoting and are
            // dropped, and fields are not trimmed. Example: a,"b,c","d""e" gives a | b,c | d"e. An
            // empty line gives one empty field, and a trailing comma gives a final empty field.
            var values = new List<string>();
            bool inQuotes = false;
            var current = new StringBuilder();

            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"')
                {
                    // "" counts as an escaped quote only inside quotes. The extra i++ skips its
                    // second character.
                    if (inQuotes && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = !inQuotes;
                    }
                }
                else if (ch == ',' && !inQuotes)
                {
                    values.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(ch);
                }
            }

            // The last field has no comma after it, so it is added once the loop ends.
            values.Add(current.ToString());
            return values.ToArray();
        }

        /// <summary>
        /// Converts CSV text into a DataTable whose first line supplies the column names, all as
        /// string columns. Each physical line is parsed on its own, so fields must not contain line
        /// breaks. A repeated header name makes Columns.Add throw DuplicateNameException. A row
        /// with more fields than columns makes Rows.Add throw, and a shorter row leaves its missing
        /// cells DBNull.
        /// </summary>
        public static DataTable CsvToDataTable(string csv)
        {
            var table = new DataTable();
            using var sr = new StringReader(csv);
            string line;
            bool isHeader = true;
            while ((line = sr.ReadLine()) != null)
            {
                var values = ParseCsvLine(line);
                if (isHeader)
                {
                    foreach (var col in values) table.Columns.Add(col);
                    isHeader = false;
                }
                else
                {
                    table.Rows.Add(values);
                }
            }
            return table;
        }
        //-------------------------------parsovanie excel obecne


        public static DataTable ExcelToDataTable(Windows.Storage.StorageFile file)
        {
            // Opens the file by blocking on the async call, reads it with ExcelDataReader, and
            // uses the first row as column names.
            using var stream = file.OpenStreamForReadAsync().GetAwaiter().GetResult();
            using var reader = ExcelReaderFactory.CreateReader(stream);

            var result = reader.AsDataSet(new ExcelDataSetConfiguration
            {
                ConfigureDataTable = _ => new ExcelDataTableConfiguration { UseHeaderRow = true }
            });

            // Only the first worksheet is returned. A workbook with no sheets makes Tables[0]
            // throw.
            return result.Tables[0];
        }

        /// <summary>
        /// Turns each description line into one Paragraph. Link markup becomes Hyperlink inlines
        /// and the text around it becomes Run inlines. lastIndex marks how much of the line has
        /// been emitted and carries over from the &lt;/url&gt; pass into the _url_ pass and the
        /// final tail. Example: "A &lt;/url&gt;text:'B' url:'…'&lt;/url&gt; C" gives Run "A ",
        /// Hyperlink "B", Run " C". The url group must be an absolute URI, or new Uri throws
        /// UriFormatException.
        /// </summary>
        public static List<Paragraph> generateVersionDescription(string[] description)
        {
            List<Paragraph> lines = new List<Paragraph>();

            foreach (string line in description)
            {
                Paragraph paragraph = new Paragraph();

                int lastIndex = 0;
                foreach (Match match in UrlTagRegex.Matches(line))
                {
                    // text pred tagom
                    if (match.Index > lastIndex)
                    {
                        var plainText = line.Substring(lastIndex, match.Index - lastIndex);
                        if (!string.IsNullOrEmpty(plainText))
                        {
                            paragraph.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = plainText });
                        }
                    }

                    string linkText = match.Groups["text"].Value;
                    string url = match.Groups["url"].Value;

                    var hyperlink = new Hyperlink();
                    hyperlink.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = linkText });
                    hyperlink.NavigateUri = new Uri(url);
                    hyperlink.Click += Hyperlink_Click;

                    paragraph.Inlines.Add(hyperlink);

                    // Moving past the whole match keeps the tag's markup out of the plain text
                    // that follows.
                    lastIndex = match.Index + match.Length;
                }

                // Ostatné URL tagy _url_ ...
                foreach (Match match in UrlTagRegex2.Matches(line))
                {
                    if (match.Index > lastIndex)
                    {
                        var plainText = line.Substring(lastIndex, match.Index - lastIndex);
                        if (!string.IsNullOrEmpty(plainText))
                        {
                            paragraph.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = plainText });
                        }
                    }

                    string linkText = match.Groups["text"].Value;
                    string url = match.Groups["url"].Value;

                    var hyperlink = new Hyperlink();
                    hyperlink.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = linkText });
                    hyperlink.NavigateUri = new Uri(url);
                    hyperlink.Click += Hyperlink_Click;

                    paragraph.Inlines.Add(hyperlink);

                    lastIndex = match.Index + match.Length;
                }

                // zvyšok textu po poslednom URL
                if (lastIndex < line.Length)
                {
                    var plainText = line.Substring(lastIndex);
                    if (!string.IsNullOrEmpty(plainText))
                    {
                        paragraph.Inlines.Add(new Microsoft.UI.Xaml.Documents.Run { Text = plainText });
                    }
                }

                lines.Add(paragraph);
            }

            return lines;
        }

        /// <summary>
        /// Opens the clicked link's NavigateUri with the system's default handler for its scheme.
        /// </summary>
        private static async void Hyperlink_Click(Hyperlink sender, HyperlinkClickEventArgs args)
        {
            await Windows.System.Launcher.LaunchUriAsync(sender.NavigateUri);
        }

        /// <summary>
        /// Parses "#RRGGBB" or "#AARRGGBB"; the # is optional. "#FF8800" gives opaque 255,136,0,
        /// and "#80FF0000" gives red at alpha 128. Other lengths throw ArgumentException, and
        /// non-hex digits make Convert.ToByte throw FormatException.
        /// </summary>
        public static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');

            byte a = 255; // default
            byte r = 0, g = 0, b = 0;

            if (hex.Length == 6) // RGB
            {
                r = Convert.ToByte(hex.Substring(0, 2), 16);
                g = Convert.ToByte(hex.Substring(2, 2), 16);
                b = Convert.ToByte(hex.Substring(4, 2), 16);
            }
            else if (hex.Length == 8) // ARGB
            {
                a = Convert.ToByte(hex.Substring(0, 2), 16);
                r = Convert.ToByte(hex.Substring(2, 2), 16);
                g = Convert.ToByte(hex.Substring(4, 2), 16);
                b = Convert.ToByte(hex.Substring(6, 2), 16);
            }
            else
            {
                throw new ArgumentException("Invalid color hex: " + hex);
            }

            return Microsoft.UI.ColorHelper.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Reads a column with conversion. A missing column or DBNull gives default(T). Nullable
        /// targets are converted to their underlying type, DateTime goes through
        /// Convert.ToDateTime, and everything else through Convert.ChangeType, all using the
        /// current culture. For example, the string "12" read as int? gives 12. Values that cannot
        /// be converted make these calls throw.
        /// </summary>
        public static T GetValue<T>(DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row[columnName] == DBNull.Value)
                return default(T);

            var value = row[columnName];
            var type = typeof(T);
            var underlyingType = Nullable.GetUnderlyingType(type);

            if (underlyingType != null)
                return (T)Convert.ChangeType(value, underlyingType);

            if (type == typeof(DateTime))
                return (T)(object)Convert.ToDateTime(value);

            return (T)Convert.ChangeType(value, type);
        }

        public static string SanitizeClipboardText(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // Unicode normalizácia – zjednotí rôzne formy
            // napr. "é" ako jeden znak alebo ako "e" + kombinačný accent
            string normalized = input.Normalize(NormalizationForm.FormKC);

            // Zoznam bežných nezobraziteľných znakov a bielych medzier Unicode
            // - U+FEFF BOM (ZERO WIDTH NO-BREAK SPACE)
            // - U+200B až U+200F (ZERO WIDTH SPACE, ZERO WIDTH NON-JOINER, atď.)
            // - U+2060 WORD JOINER
            // - U+00A0 NO-BREAK SPACE
            // Tieto sa musia nahradiť normálnou medzerou alebo odstrániť
            normalized = normalized
                .Replace("\uFEFF", "")      // BOM odstrániť
                .Replace("\u200B", "")      // Zero width space odstrániť
                .Replace("\u200C", "")      // Zero width non-joiner odstrániť
                .Replace("\u200D", "")      // Zero width joiner odstrániť
                .Replace("\u2060", "")      // Word joiner odstrániť
                .Replace("\u00A0", " ");    // No-break space nahradiť normálnou medzerou

            // Odstráň všetky nezobraziteľné kontrolné znaky iné než nové riadky, návraty a tabulátory
            // Tieto môžu spôsobiť problémy pri porovnávaní alebo zobrazení
            var sb = new StringBuilder(normalized.Length);
            // Remembers whether the previous kept character was whitespace, so a run such as
            // "\r\n" or three spaces becomes a single space.
            bool lastWasWhitespace = false;

            foreach (char c in normalized)
            {
                // Povoliť normálne znaky a medzery, nevypustiť nezobraziteľné escape sekvencie
                if (!char.IsControl(c) || c == '\r' || c == '\n' || c == '\t')
                {
                    // Skonsoliduj viaceré medzery/spaces na jednu medzeru
                    if (char.IsWhiteSpace(c))
                    {
                        if (!lastWasWhitespace)
                        {
                            sb.Append(' '); // Použi vždy medzeru namiesto iného bieleho znaku
                            lastWasWhitespace = true;
                        }
                    }
                    else
                    {
                        sb.Append(c);
                        lastWasWhitespace = false;
                    }
                }
                // Nezobraziteľné znaky sú vynechané
            }

            // Vráť výsledok bez úvodných a záverečných medzier, aby sa text lepšie dal porovnať / použil
            return sb.ToString().Trim();

        }

        /// <summary>
        /// Pads input with zeros in front (before true) or behind until it reaches length. Longer
        /// input is returned unchanged, never cut. Example: (5, true, "42") gives "00042" and (5,
        /// false, "42") gives "42000".
        /// </summary>
        public static string fullfillZero(int length, bool before, string input)
        {
            while (input.Length < length)
            {
                if (before) { input = "0" + input; }
                else { input = input + "0"; }
            }

            return input;
        }
        
        /// <summary>
        /// Maps species code strings "1" to "4" to two-letter codes; the values match
        /// SpeciesCodeCRHZ. The same strings select the progress bars below, where "2" is handled
        /// only by the report bars.
        /// </summary>
        public static Dictionary<string, string> SpeciesList = new Dictionary<string, string>
        {
            { "1", "HD" },
            { "2", "OS" },
            { "3", "OV" },
            { "4", "KY" }
        };

        /// <summary>
        /// Retry start handed to the detail-report calls (they retry while it is below 4).
        /// </summary>
        public enum SyncBatchSize { REPORT_3M = 3 }

        /// <summary>
        /// Species codes of the CRHZ API, as in SpeciesList.
        /// </summary>
        public enum SpeciesCodeCRHZ { HD = 1, OS = 2, OV = 3, KY = 4 }

        /// <summary>
        /// Pig register report states (pig_status): 2 sent (updatePigAnimalRegister after the upload), 3 processed.
        /// </summary>
        public enum ReportStateEnum { SUBMITED = 2, INTEGRATED = 3 }

        /// <summary>
        /// Chosen once, when Utils is first used: the earlier date applies when
        /// ApiHelper.getCehzUrl() contains "test". Because this is a static field initializer, an
        /// exception from getCehzUrl surfaces as a TypeInitializationException on any use of Utils.
        /// </summary>
        public static DateTime minSyncDateOS = ApiHelper.getCehzUrl().Contains("test") ? new DateTime(2024, 1, 1) : new DateTime(2024, 7, 1);

        //aktualizacia stavu načítania/exportu zvierat podla danej spiecie voci identifikátoru farmy
        public static void setAnimalProgressBarTotalById(string speciesCode, int farmId)
        {
            // Sets the total of the species' farm-page progress bar from the farm row. A stored
            // count of zero is replaced by a count from FarmAnimalDAO. An unknown farm leaves the
            // bars untouched, and codes other than "1", "3" and "4" change nothing.
            FarmaSR farmData = FarmDAO.getFarmById(farmId);
            if(farmData == null) {  return; }
            if(speciesCode == "1")
            {
                if(farmData.hdcount == 0 )
                {
                    int count = FarmAnimalDAO.getFarmAnimalsCount(speciesCode, farmId.ToString());
                    AppDataDAO.Instance.farmsHDPageProgressBar.totalItems = count;
                }
                    else
                {
                    AppDataDAO.Instance.farmsHDPageProgressBar.totalItems = farmData.hdcount;
                }
            }
            if (speciesCode == "3")
            {
                if (farmData.ovCount == 0)
                {
                    int count = FarmAnimalDAO.getFarmAnimalsCount(speciesCode, farmId.ToString());
                    AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems = count;
                }
                else
                {
                    AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems = farmData.ovCount;
                }
            }
            if (speciesCode == "4")
            {
                if (farmData.koCount == 0)
                {
                    int count = FarmAnimalDAO.getFarmAnimalsCount(speciesCode, farmId.ToString());
                    AppDataDAO.Instance.farmKYPageProgressBar.totalItems = count;
                }
                else
                {
                    AppDataDAO.Instance.farmKYPageProgressBar.totalItems = farmData.koCount;
                }
            }
        }

        //aktualizacia stavu načítania/exportu zvierat podla danej spiecie voci čislu farmy
        public static void setAnimalProgressBarTotalByCode(string speciesCode, string farmCode)
        {
            // Unlike setAnimalProgressBarTotalById, this uses the stored count even when it is
            // zero and does not recount.
            FarmaSR farmData = FarmDAO.getFarmByCode(farmCode);
            if (farmData == null) { return; }
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.farmsHDPageProgressBar.totalItems = farmData.hdcount;
            }
            if (speciesCode == "3")
            {
                AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems = farmData.ovCount;
            }
            if (speciesCode == "4")
            {
                AppDataDAO.Instance.farmKYPageProgressBar.totalItems = farmData.koCount;
            }
        }

        /// <summary>
        /// Returns the total of the species' bar, or 0 when the total is unset or the code is not
        /// "1", "3" or "4".
        /// </summary>
        public static int getAnimalProgressBarTotal(string speciesCode)
        {
            if (speciesCode == "1" && AppDataDAO.Instance.farmsHDPageProgressBar.totalItems.HasValue)
            {
                return AppDataDAO.Instance.farmsHDPageProgressBar.totalItems.Value;
            }
            if (speciesCode == "3" && AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems.HasValue)
            {
                return AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems.Value;
            }

            if (speciesCode == "4" && AppDataDAO.Instance.farmKYPageProgressBar.totalItems.HasValue) 
            {
                return AppDataDAO.Instance.farmKYPageProgressBar.totalItems.Value;
            }
            return 0;
        }

        /// <summary>
        /// Sets the absolute position of the species' bar; increaseAnimalProgressBarItem adds to it
        /// instead.
        /// </summary>
        public static void setAnimalProgressBarItem(int currentItem, string speciesCode)
        {
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.farmsHDPageProgressBar.currentItem = currentItem;
            }
            if (speciesCode == "3")
            {
                AppDataDAO.Instance.farmSheepsPageProgressBar.currentItem = currentItem;
            }
            if (speciesCode == "4")
            {
                AppDataDAO.Instance.farmKYPageProgressBar.currentItem = currentItem;
            }
        }

        /// <summary>
        /// Here currentItem is added to the bar's position, not assigned.
        /// </summary>
        public static void increaseAnimalProgressBarItem(int currentItem, string speciesCode)
        {
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.farmsHDPageProgressBar.currentItem += currentItem;
            }
            if (speciesCode == "3")
            {
                AppDataDAO.Instance.farmSheepsPageProgressBar.currentItem += currentItem;
            }
            if (speciesCode == "4")
            {
                AppDataDAO.Instance.farmKYPageProgressBar.currentItem += currentItem;
            }
        }

        public static void setAnimalProgressBarStatus(bool status, string speciesCode)
        {
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.farmsHDPageProgressBar.running =  status;
            }
            if (speciesCode == "3")
            {
                AppDataDAO.Instance.farmSheepsPageProgressBar.running = status;
            }
            if (speciesCode == "4")
            {
                AppDataDAO.Instance.farmKYPageProgressBar.running = status;
            }
        }

        //aktualizacia stavu kvoli CRHZ reportom
        public static void setReportProgressBarStatus(bool status, string speciesCode)
        {
            // Codes "3" and "4" both set the OV and the KY report bar, so those two bars always
            // show the same running state.
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.crhzReportHDProgressBar.running = status;
            }
            if (speciesCode == "2")
            {
                AppDataDAO.Instance.crhzReportOSProgressBar.running = status;
            }
            if (speciesCode == "3" || speciesCode == "4")
            {
                AppDataDAO.Instance.crhzReportOVProgressBar.running = status;
                AppDataDAO.Instance.crhzReportKYProgressBar.running = status;
            }
        }

        public static void setAnimalProgressBarText(string text, string speciesCode)
        {
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText =  text;
            }
            if (speciesCode == "3")
            {
                AppDataDAO.Instance.farmSheepsPageProgressBar.progressBarText = text;
            }
            if (speciesCode == "4")
            {
                AppDataDAO.Instance.farmKYPageProgressBar.progressBarText = text;
            }
        }

        /// <summary>
        /// As in setReportProgressBarStatus, codes "3" and "4" write the same text to both the OV
        /// and the KY report bar.
        /// </summary>
        public static void setReportProgressBarText(string text, string speciesCode)
        {
            if (speciesCode == "1")
            {
                AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = text;
            }
            if (speciesCode == "2")
            {
                AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = text;
            }
            if (speciesCode == "3" || speciesCode == "4")
            {
                AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = text;
                AppDataDAO.Instance.crhzReportKYProgressBar.progressBarText = text;
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16 by default. Overriding Encoding makes an XmlWriter over it
        /// declare encoding="utf-8", while the text itself stays a .NET string.
        /// </summary>
        public class Utf8StringWriter : System.IO.StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }

        public struct DAOPairStruct
        {
            public string DAOClassName;
            public string ValueFieldName;
            public int MinMatchinCharCount;
            public string Condition;
        }
    }




}
