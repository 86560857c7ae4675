using UnityEngine;

/*
 *      bar is the score bar of the level: StarCount is the stars the score reached
 */

public class bar : MonoBehaviour {

	public static int StarCount {
		get {
			int stars = 0;
			foreach (int starScore in BalaLevelParserXML.currentLevelVo.starScores) {
				if (JMFUtils.gm.score >= starScore) stars++;
			}
			return stars;
		}
	}
}
