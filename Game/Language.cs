/// <summary>
/// 更新文本表 (ResUpdateTxtList) 的id, 给 UpdateSys.GetUpdateTxt
/// </summary>
public enum Language
{
    HAS_UPDATE_SIZE = 4,
    UNZIP_TXT = 6,
}
