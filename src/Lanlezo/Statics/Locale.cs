/*
 * A Locale row holds one translation per language column and is looked up by its inherited key.
 */
namespace Lanlezo.Statics
{
	public class Locale : Data
	{
        public string en;
        public string zh_simp;
        public string zh_trad;
        public string ja;
        public string ko;
        public string de;
        public string fr;
        public string es;
        public string po;
        public string ar;
        public string it;
        public string tu;
        public string th;
        public string id_;
    }
}
