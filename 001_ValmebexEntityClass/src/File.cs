/*
 * Holds one shared-file record as a plain mutable object that can be passed between layers. Each
 * public property reads and writes only its own private field, with no checks, conversion or links
 * to other properties, so callers may set them in any order.
 */
using System;

namespace Valmebex.EntityClass
{
    // Data Transfer Object:to resolve different layer's data transfering important!
    [Serializable]
    public class File
    {
        /// <summary>
        /// Because the class is marked Serializable, formatters such as BinaryFormatter copy these
        /// private fields by name, so renaming one changes the serialized form.
        /// </summary>
        private int _fid;
        private int _uid;
        private string _title;
        private string _tags;
        private string _filesize;
        private string _filetype;
        private DateTime _sharetime;
        private int _downloads;
        private string _sharetype;
        private string _shareurl;
        private string _intro;
        private string _path;
        private int _points;
        private string _thumbnail;
        /// <summary>
        /// Sets nothing, so numbers start at 0, strings at null and Sharetime at DateTime.MinValue
        /// until assigned.
        /// </summary>
        public File()
        {

        }
        public int Fid
        {
            get { return _fid; }
            set { _fid = value; }
        }
        public int Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        /// <summary>
        /// Size is kept as text, so any string is accepted and nothing here parses it or checks its
        /// unit.
        /// </summary>
        public string FileSize
        {
            get { return _filesize; }
            set { _filesize = value; }
        }
        public string Filetype
        {
            get { return _filetype; }
            set { _filetype = value; }
        }
        public DateTime Sharetime
        {
            get { return _sharetime; }
            set { _sharetime = value; }
        }
        /// <summary>
        /// C# names are case-sensitive, so callers must write downloads in lower case.
        /// </summary>
        public int downloads
        {
            get { return _downloads; }
            set { _downloads = value; }
        }
        public string Sharetype
        {
            get { return _sharetype; }
            set { _sharetype = value; }
        }
        public string Shareurl
        {
            get { return _shareurl; }
            set { _shareurl = value; }
        }
        public string Intro
        {
            get { return _intro; }
            set { _intro = value; }
        }
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        public int Points
        {
            get { return _points; }
            set { _points = value; }
        }
        /// <summary>
        /// Accepts any string, including null or empty.
        /// </summary>
        public string thumbnail
        {
            get { return this._thumbnail; }
            set { this._thumbnail = value; }
        }
    }
}
