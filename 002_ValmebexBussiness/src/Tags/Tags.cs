// SKELETON: to be replaced by the tag engine
using System.Data;
namespace Valmebex.Tags
{
    public class Tags_sql { }
    public class Temp_Index { public string Get_Index(string templatesPath, string file) { return null; } }
    public class Temp_List { public string Get_List(string templatesPath, int cid, int page, int pageLimit) { return null; } }
    public class HtmlWrite { public void WriteContent(int docid) { } }
    public class SingleTags { public bool Analysis_Single(int sid) { return false; } }
    public class Search
    {
        public string Keywords;
        public int Pid;
        public DataView PageBind() { return null; }
        public string Page() { return null; }
        public int GetTotal() { return 0; }
    }
}
