// Hidden-string stand-in: the product hands out this text from a string table or resource that is
// not in the source. Nothing is decoded and no text is put in its place: every member throws
// NotSupportedException (see README, "Hidden strings").
using System;

namespace cashandjournal
{
    public static class Messages
    {
        public static string ERR_CENTRY_X64_BIT_ALLOWED { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_NO_CONNECTION { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_NO_XML_FILE_NAME_SPECIFIED_TO_FILL { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_PAYMENTS_WITH_SAME_RQH { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_PLEASE_CHECK_FILE_NAME_OR_SPELING { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_RQH_PIN_AUTO_GENERATED { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_XML_FILE_NOT_FOUND { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string ERR_ZERO_ROWS_IN_XML_FILE { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string INFO_MSG_FOR_INTERNAL_STACK_TRACE { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
        public static string INFO_MSG_LINENO { get { throw new NotSupportedException(Velmera.HiddenStringTable.Message("Messages")); } }
    }
}
