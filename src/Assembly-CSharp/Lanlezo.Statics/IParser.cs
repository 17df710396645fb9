namespace Lanlezo.Statics
{
	/// <summary>
	/// Helper가 읽은 테이블 파일(key = 파일 이름)을 DataBase에 채워 넣는다.
	/// </summary>
	public interface IParser
	{
		void ParseStatic(string key, string jsonString);
	}
}
