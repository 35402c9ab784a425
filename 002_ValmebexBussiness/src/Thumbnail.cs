namespace Valmebex.Bussiness
{
    /// <summary>
    /// å¾çç¼©ç¥å¾
    /// </summary>
    public class Thumbnail
    {
        private string id;
        private byte[] thumbnail_data;
        /// <summary>
        /// æé  æ¹æ³
        /// </summary>
        /// <param name="id">å¾çå ¶æ³è·¯å¾</param>
        /// <param name="data">ä¸è½½æµæå­èè®¡ç®æºèµæºè·¯å¾</param>
        public Thumbnail(string id, byte[] data)
        {
            // Set through the properties, which store the values as given with no checks. The byte
            // array is kept by reference, not copied.
            ID = id;
            Data = data;
        }
        /// <summary>
        /// å¾çIDï¼ ä¸è¬è®¾ç½®ä¸ºå¾çå ³äºæä»¶æå¨ä½ç½®
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// å¾çæ°æ®æµ æä¾ä¸è½½è·¯å¾ 
        /// </summary>
        public byte[] Data
        {
            get { return thumbnail_data; }
            set { thumbnail_data = value; }
        }
    }
}
