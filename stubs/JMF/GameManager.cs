// Stand-in for the JMF match-3 framework (GameManager, JMFUtils.gm, board cells, pieces, piece types):
// lays out a plain board of piece objects (skins of piece type 0, random colours) with back and front panels.
// It makes no moves of its own: the score is set by whoever plays the level.
using UnityEngine;

[System.Serializable]
public class PieceDefinition
{
	public GameObject[] skin;		// one prefab per colour
}

public class GamePiece
{
	public GameObject thisPiece;
}

public class BoardPanel
{
	public GameObject backPanel, frontPanel;
}

public class Board
{
	public GamePiece piece;
	public BoardPanel panel;
}

public class GameManager : MonoBehaviour
{
	public static bool gamePaused;
	public long score;
	public PieceDefinition[] pieceTypes;
	public Board[,] board;
	public GameObject transparentBg;
	public int boardWidth = 9, boardHeight = 9;
	public float size = 0.8f;		// distance between two cells

	void Start ()
	{
		board = new Board[boardWidth, boardHeight];
		for (int x = 0; x < boardWidth; x++) {
			for (int y = 0; y < boardHeight; y++) {
				Vector3 pos = new Vector3 ((x - (boardWidth - 1) / 2f) * size, (y - (boardHeight - 1) / 2f) * size, 0);
				Board cell = new Board { piece = new GamePiece (), panel = new BoardPanel () };
				cell.panel.backPanel = Cell ("BackPanel", x, y, pos + Vector3.forward);
				cell.panel.frontPanel = Cell ("FrontPanel", x, y, pos + Vector3.back);
				GameObject[] skins = pieceTypes != null && pieceTypes.Length > 0 ? pieceTypes [0].skin : null;
				GameObject p = skins != null && skins.Length > 0 ? (GameObject)Instantiate (skins [Random.Range (0, skins.Length)]) : Cell ("Piece", x, y, pos);
				p.transform.parent = transform;
				p.transform.localPosition = pos;
				if (p.GetComponent<BoxCollider> () == null) p.AddComponent<BoxCollider> ();
				cell.piece.thisPiece = p;
				board [x, y] = cell;
			}
		}
	}

	GameObject Cell (string kind, int x, int y, Vector3 pos)
	{
		GameObject g = new GameObject (kind + " " + x + "," + y);
		g.AddComponent<SpriteRenderer> ();
		g.transform.parent = transform;
		g.transform.localPosition = pos;
		return g;
	}
}

public static class JMFUtils
{
	static GameManager found;

	public static GameManager gm {
		get {
			if (found == null) found = Object.FindObjectOfType<GameManager> ();
			return found;
		}
	}
}
