/*
 *      LevelVo holds the values of the level being played: read from the level data
 *      (BalaLevelParserXML) and counted while playing (onMouseDownFun.Resettarget clears them)
 */

public class LevelVo {

	public int moves;
	public int timebase;
	public int showhelp;
	public int activeCandyNums;
	public int targetScore;
	public int[] starScores = new int[3];
	public int columns;

	public int score;
	public int starsScoreNumber;
	public int starsGained;
	public int treasuresCount;
	public int treasuresonStage;
	public int FrozenCount;
	public int lockCount;
	public int ShaddedpanelCount;
	public int rockCount;
	public int BearCount;
	public bool isGlassToBreak;
}
