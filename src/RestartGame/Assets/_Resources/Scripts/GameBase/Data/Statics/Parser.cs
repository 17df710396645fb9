namespace Lanlezo.Statics
{
    public class Parser : IParser
    {
        public void ParseStatic(string key, string jsonString)
        {
        }
    }
}
