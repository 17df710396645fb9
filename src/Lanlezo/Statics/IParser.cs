namespace Lanlezo.Statics
{
	// Helper가 읽은 테이블 파일(key = 파일 이름)을 DataBase에 채워 넣는다
	public interface IParser
	{
		/// <summary>
		/// Called once per table file. The key has no folder or extension.
		/// </summary>
		void ParseStatic(string key, string jsonString);
	}
}
