/*
 * Base record for static rows: a numeric id and a string key that DataBase indexes by.
 */
using SimpleJSON;

namespace Lanlezo.Statics
{
	public class Data
	{
		public int id = 0;
		public string key = null;

		public virtual void ParseJson()
		{

		}
	}
}
