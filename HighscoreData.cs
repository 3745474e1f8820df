/// <summary>
/// Three float score fields, one per class, in a serializable type.
/// </summary>
[System.Serializable]
public class HighscoreData {

public float highestPaladinScore;
public float highestThiefScore;
public float highestWarriorScore;

}
