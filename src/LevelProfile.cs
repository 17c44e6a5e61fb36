using UnityEngine;

/// <summary>
/// One level's settings, read from Resources/Profiles/LevelN. slots holds height strings of width
/// characters, top row first: '.' no slot, 'o' a slot, 'B' a slot with a Block, 'J' one with a Jelly.
/// </summary>
[System.Serializable]
public class LevelProfile
{
    public static LevelProfile main;

    public int level;
    public FieldTarget target;
    public Limitation limitation;
    public int moveCount;
    public int width;
    public int height;
    public int firstStarScore;
    public int secondStarScore;
    public int thirdStarScore;
    public int blueSpecial;
    public int greenSpecial;
    public int yellowSpecial;
    public string[] slots;

    public static LevelProfile Load(int level)
    {
        TextAsset asset = Resources.Load("Profiles/Level" + level) as TextAsset;
        return JsonUtility.FromJson<LevelProfile>(asset.text);
    }
}
