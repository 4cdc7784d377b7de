/// <summary>
/// Plain data holder for a map entry: a key, a display name and a model path, all public and null
/// until assigned.
/// </summary>
public class MapItem
{
		public string m_key;
		public string m_name;
		public string m_fbxPath;
		public MapItem ()
		{
		}
}
