namespace NetBadukLib
{
    public class Define
    {
        /// <summary>
        /// GlobalData.Dispatcher's result. PARTICIAL_RECEIVED equals CONST_USE.TRUE, so a part page of a
        /// paged list is held back from the scene and the last page goes through.
        /// </summary>
        public enum BAN_TYPE
        {
            NONE = 0,
            PARTICIAL_RECEIVED = 1,
            UNKNOWN_ERROR = 2,
        }
    }
}
