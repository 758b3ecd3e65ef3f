using UnityEngine;

public class Texture_anim : MonoBehaviour {

	public int rowNumber; 
	public int colNumber; 
	public int colCount = 4; 
	public int rowCount = 4; 
	
	public int totalCells = 4; 
	public int fps = 10; 

	// Update is called once per frame 
	void Update () 
	{
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber, 
		                   totalCells,fps); 
	}

	/// <summary>
	/// totalCells and colCount must be non-zero, or the integer modulo and division throw.
	/// </summary>
	void SetSpriteAnimation(int colCount ,int  rowCount ,int  rowNumber ,int  colNumber ,int  totalCells ,int  fps ){

		// Calculate index 
		int index = (int)(Time.time * fps); 
		// Repeat when exhausting all cells 
		index = index % totalCells; 
		// Size of every cell 
		float sizeX = 1.0f / colCount; 
		float sizeY = 1.0f / rowCount; 
		var size = new Vector2(sizeX,sizeY); 
		// split into horizontal and vertical index 
		var uIndex = index % colCount; 
		// With colCount 4, index 5 gives column 1, row 1.
		var vIndex = index / colCount; 
		// build offset 
		// v coordinate is the bottom of the image in opengl so we need to invert. 
		float offsetX = ( uIndex  + colNumber) * size.x; 
		// With rowCount 4 the size is 0.25, so vIndex 1 and rowNumber 0 give 0.75 - 0.25 = 0.5,
		// the second row from the top.
		float offsetY = (1.0f - size.y)-((vIndex + rowNumber)* size.y);
		var offset = new Vector2(offsetX,offsetY); 
		// Renderer.material gives this renderer its own material copy, so other objects sharing
		// the material are not animated.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset); 
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size); 	
	}
}
