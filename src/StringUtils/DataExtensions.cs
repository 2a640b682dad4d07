using System.Text;
using Comet.ServiceUtils.Constants;

namespace Comet.StringUtils
{
    public static class DataExtensions
    {
        /// <summary>
        /// Each byte as two lowercase hex digits, the bytes separated by a space. A null array
        /// gives an empty string.
        /// </summary>
        public static string DataToNiceString(this byte[] data)
        {
            if (data == null)
            {
                return StrConst.FixEmpty;
            }

            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.AppendFormat(StrConst.FmtBuildText, b, StrConst.FixSpace);
            }
            return sb.ToString().TrimEnd();
        }
    }
}
