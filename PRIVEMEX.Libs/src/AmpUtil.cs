/*
 * Wraps each string of a list in an ErrorMessage object, keeping the order of the list.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Libs
{
    public static class AmpUtil
    {
        public static List<ErrorMessage> GetErrorMessageList(List<string> list)
        {
            List<ErrorMessage> returnList = new List<ErrorMessage>();
            foreach (var item in list)
            {
                returnList.Add(new ErrorMessage(item));
            }
            return returnList;
        }

        /// <summary>
        /// Nested holder with a single text property.
        /// </summary>
        public class ErrorMessage
        {
            public string ErrorString { get; set; }

            public ErrorMessage(string errorString)
            {
                ErrorString = errorString;
            }
        }
    }
}
