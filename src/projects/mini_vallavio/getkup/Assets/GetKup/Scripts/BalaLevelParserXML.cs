using UnityEngine;
using System.Xml;

/*
 *      BalaLevelParserXML reads the level definitions (Resources/levels.xml)
 *      and keeps the level being played in currentLevel and currentLevelVo
 */

public class BalaLevelParserXML {

	public static int currentLevel = 1;
	public static LevelVo currentLevelVo = new LevelVo ();
	private static XmlDocument levelsDoc;

	// loads the current level with its board number 'board' into currentLevelVo
	public static LevelVo getMyBoardColumnsData (int board)
	{
		if (levelsDoc == null) {
			levelsDoc = new XmlDocument ();
			levelsDoc.LoadXml ((Resources.Load ("levels") as TextAsset).text);
		}
		XmlElement level = (XmlElement)levelsDoc.SelectSingleNode ("levels/level[@no='" + currentLevel + "']");
		XmlElement boardData = (XmlElement)level.SelectSingleNode ("board[" + board + "]");
		currentLevelVo.moves = Value (level, "moves");
		currentLevelVo.timebase = Value (level, "time");
		currentLevelVo.showhelp = Value (level, "showhelp");
		currentLevelVo.activeCandyNums = Value (level, "candies");
		currentLevelVo.targetScore = Value (level, "target");
		string[] stars = level.GetAttribute ("stars").Split (',');
		for (int i = 0; i < stars.Length; i++) {
			currentLevelVo.starScores [i] = int.Parse (stars [i]);
		}
		currentLevelVo.columns = Value (boardData, "columns");
		Debug.Log ("Level " + currentLevel + " loaded: target " + currentLevelVo.targetScore + ", moves " + currentLevelVo.moves);
		return currentLevelVo;
	}

	static int Value (XmlElement e, string key)
	{
		int v;
		int.TryParse (e.GetAttribute (key), out v);
		return v;
	}
}
