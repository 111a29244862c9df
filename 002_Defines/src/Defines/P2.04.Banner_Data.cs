namespace Defines
{
    /// <summary>
    /// Banner entry shown on the client.
    /// </summary>
    public class STBanner
    {
        public int iId;                 // 식별 ID
        public string strUrl;           // Banner Web Url
        public string strImg;           // Banner Image Path
        public bool bNewState;          // 새로운 배너 유무

        public STBanner()
        { }
    }
}
