/// <summary>
/// Holds settings for one background music track: its name, volume, loop and play-on-awake flags;
/// m_hasInit becomes true only through the constructor.
/// </summary>
public class BackgroundMusicData
{
    //背景音乐名称
    public string m_bgMusicName;
    public bool m_hasInit = false;
    //是否进行循环
    public bool m_isLoop;
    //音量
    public float m_volumn;
    //是否在开始的时候播放
    public bool m_isPlayOnAwake;

    public BackgroundMusicData(string name, float volumn, bool loop, bool playOnAwake)
    {
        m_bgMusicName = name;
        m_volumn = volumn;
        m_isPlayOnAwake = playOnAwake;
        m_isLoop = loop;
        m_hasInit = true;
    }
}
