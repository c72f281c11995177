/*
 * Shows one tile of a grid texture by setting the material's tiling and offset once at start.
 */
using UnityEngine;

public class TextureSprites : MonoBehaviour {

	public int totalColumns;
	public int totalRows;
	public int currentTile;

	void Start ()
	{
		////tilling and offset depends on current Tile number
		int currentTileMapAdjust = currentTile-1;
		// currentTile is 1-based and counted row by row from the top left; with 4 columns, tile 6
		// gives row 1, column 1.
		int currentRow = currentTileMapAdjust / totalColumns;
		int currentColumn = currentTileMapAdjust % totalColumns;
		
		////tilling depends on total Columns and Rows
		//1/4 = 0.25f
		float tileRow = 1f/totalRows; 
		float tileCol = 1f/totalColumns;
		
		GetComponent<Renderer>().material.mainTextureScale = new Vector2( tileCol, tileRow );
		// UV origin is bottom left, so rows are flipped; with 2 rows, that example gives offset
		// (0.25, 0).
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2( currentColumn*tileCol, 1f-tileRow-(currentRow*tileRow));
	}

	void Update () {
	
	}
}
