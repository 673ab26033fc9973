using System.Data;

namespace AccessUtils
{
    public static class AccessUtils
    {
        /// <summary>
        /// An empty finger-template table: one row a finger, its "index" and its Base64 "template".
        /// </summary>
        public static DataTable GenerateFingerStrTable()
        {
            DataTable fingerPrints = new DataTable();
            fingerPrints.Columns.Add("index", typeof(int));
            fingerPrints.Columns.Add("template", typeof(string));
            return fingerPrints;
        }
    }
}
