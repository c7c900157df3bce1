/*
 * Loads every row of pig_animal_category into PigCategory objects and offers them as a list, a
 * code-to-name dictionary, 'code name' strings or one comma-joined string; each helper queries the
 * table again.
 */
using MySql.Data.MySqlClient;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    public class PigCategoyDAO
    {
        private static DbHelper dbHelper = new DbHelper();
        public static List<PigCategory> getAllPigCategories()
        {
            var pig_tables = dbHelper.ExecuteQuery("select * from pig_animal_category", System.Data.CommandType.Text);

            List<PigCategory> pigCategories = PigCategory.toPigCategory(pig_tables);

            return pigCategories;
        }

        public static Dictionary<string, string> getAllPigCategoriesDictionary()
        {
            var dc = new Dictionary<string, string>();

            List<PigCategory> pigCategories = getAllPigCategories();
            // Dictionary.Add throws ArgumentException if two categories share a CategoryCode.
            pigCategories.ForEach(i => dc.Add(i.CategoryCode, i.CategoryName));
            return dc;
        }

        public static List<string> getAllPigCategoriesStrings()
        {
            var Values = new List<string>();

            List<PigCategory> pigCategories = getAllPigCategories();
            pigCategories.ForEach(i => Values.Add(i.CategoryCode + " " + i.CategoryName));
            return Values.ToList();
        }
        public static string getAllPigCategoriesString()
        {
            List<string> Values = getAllPigCategoriesStrings();
            // Categories (X, Foo) and (Y, Bar) give "X Foo,Y Bar"; no categories give an empty
            // string.
            return string.Join(',', Values);
        }
    }
}
