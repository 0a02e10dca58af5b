public class LevelInfoData
{
}
