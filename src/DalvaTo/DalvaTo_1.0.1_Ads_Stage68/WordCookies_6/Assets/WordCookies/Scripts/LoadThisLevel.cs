/*
 *      LoadThisLevel tells the in-game scripts which level is being played
 */

public class LoadThisLevel {

	public static int lvlnum { get { return BalaLevelParserXML.currentLevel; } }
}
