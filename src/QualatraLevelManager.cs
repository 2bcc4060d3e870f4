/// <summary>
/// Splits the current level into a group of ten and a place in that group, both counted from 1, e.g.
/// level 12 is group 2, level 2.
/// </summary>
public class QualatraLevelManager {

	public static QualatraLevelManager LevelManager=new QualatraLevelManager();

	public int GetCurrentGroup()
	{
		return (LevelEditor.instance.CurrentLevel-1)/10+1;
	}

	public int GetCurrentLevelInCurrentGroup()
	{
		return (LevelEditor.instance.CurrentLevel-1)%10+1;
	}
}
