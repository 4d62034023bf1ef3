/*
 * Keeps a 3×3 block of terrain tiles centred on the player so the ground seems endless. Start
 * clones the host terrain into eight more tiles and lays all nine out around it. Each frame,
 * Update finds which tile holds the player; if it is not the centre, Update rotates the grid array
 * so that tile becomes [1,1]. UpdateTerrainPositionsAndNeighbors then moves the other eight around
 * the new centre and relinks their seams. The grid is the only shared state, and every position is
 * derived from whichever tile sits at [1,1].
 */
using UnityEngine;

public class InfiniteTerrain : MonoBehaviour {
	
	 public GameObject PlayerObject;
	/// <summary>
	/// The first index runs along +x (west to east), and the second runs from the +z row (index 0)
	/// toward −z; [1,1] is the tile the player is on.
	/// </summary>
	private	Terrain[,] _terrainGrid = new Terrain[3,3];
	
	// Use this for initialization
	void Start () {
		Terrain terrain = gameObject.GetComponent<Terrain>();
		
		// Each copy is built from the host's terrainData, so all nine tiles use the same terrain
		// data.
		_terrainGrid[0,0] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		_terrainGrid[0,1] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		_terrainGrid[0,2] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		
		_terrainGrid[1,0] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		// The host terrain is the first centre, so where it sits in the scene anchors the whole
		// grid.
		_terrainGrid[1,1] = terrain;
		_terrainGrid[1,2] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		
		_terrainGrid[2,0] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		_terrainGrid[2,1] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
		_terrainGrid[2,2] = Terrain.CreateTerrainGameObject(terrain.terrainData).GetComponent<Terrain>();
			
		// This call must come after all nine cells are filled, because it reads every cell.
		UpdateTerrainPositionsAndNeighbors();
	}
	
	/// <summary>
	/// Places each outer tile one terrain size from the centre tile along x and z, at the same y.
	/// Column 0 goes to x − size.x and row 0 to z + size.z. Each tile then gets its left, top,
	/// right and bottom neighbours through Terrain.SetNeighbors, with null on the outer edge of the
	/// block. Example: a centre at (0,0,0) with size 500 puts [2,0] at (500,0,500).
	/// </summary>
	void UpdateTerrainPositionsAndNeighbors(){
		//calculate positions
		_terrainGrid[0,0].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x - _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z + _terrainGrid[1,1].terrainData.size.z);
		_terrainGrid[0,1].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x - _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z);
		_terrainGrid[0,2].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x - _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z - _terrainGrid[1,1].terrainData.size.z);
		
		_terrainGrid[1,0].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z + _terrainGrid[1,1].terrainData.size.z);
		_terrainGrid[1,2].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z - _terrainGrid[1,1].terrainData.size.z);
		
		_terrainGrid[2,0].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x + _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z + _terrainGrid[1,1].terrainData.size.z);
		_terrainGrid[2,1].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x + _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z);
		_terrainGrid[2,2].transform.position = new Vector3(_terrainGrid[1,1].transform.position.x + _terrainGrid[1,1].terrainData.size.x, _terrainGrid[1,1].transform.position.y, _terrainGrid[1,1].transform.position.z - _terrainGrid[1,1].terrainData.size.z);
		
		
		//set neighbors
		// left, top, right,bottom
		//set 0,0
		_terrainGrid[0,0].SetNeighbors(null,null,_terrainGrid[1,0],_terrainGrid[0,1]);
		//set 0,1
		_terrainGrid[0,1].SetNeighbors(null,_terrainGrid[0,0],_terrainGrid[1,1],_terrainGrid[0,2]);
		//set 0,2
		_terrainGrid[0,2].SetNeighbors(null,_terrainGrid[0,1],_terrainGrid[1,2],null);
		//set 1,0
		_terrainGrid[1,0].SetNeighbors(_terrainGrid[0,0],null,_terrainGrid[2,0],_terrainGrid[1,1]);
		//set 1,1
		_terrainGrid[1,1].SetNeighbors(_terrainGrid[0,1],_terrainGrid[1,0],_terrainGrid[2,1],_terrainGrid[1,2]);
		//set 1,2
		_terrainGrid[1,2].SetNeighbors(_terrainGrid[0,2],_terrainGrid[1,1],_terrainGrid[2,2],null);
		//set 2,0
		_terrainGrid[2,0].SetNeighbors(_terrainGrid[1,0],null,null,_terrainGrid[2,1]);
		//set 2,1
		_terrainGrid[2,1].SetNeighbors(_terrainGrid[1,1],_terrainGrid[2,0],null,_terrainGrid[2,2]);
		//set 2,2
		_terrainGrid[2,2].SetNeighbors(_terrainGrid[1,2],_terrainGrid[2,1],null,null);
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = new Vector3 (PlayerObject.transform.position.x, PlayerObject.transform.position.y, PlayerObject.transform.position.z);
		Terrain player_terrain = null;
		int x_shif = 0;
		int y_shif = 0;
		for ( int x = 0; x < 3; x ++) {
			for ( int y = 0; y < 3; y ++) {
				// The player is on a tile when its x and z both lie within [position, position +
				// size]. Both bounds are inclusive, so on a shared edge the first tile in x-then-y
				// order wins.
				if (pos.x >= _terrainGrid [x, y].transform.position.x) {
					if (pos.x <= _terrainGrid [x, y].transform.position.x + _terrainGrid [x, y].terrainData.size.x) {
						if (pos.z >= _terrainGrid [x, y].transform.position.z) {
							if (pos.z <= _terrainGrid [x, y].transform.position.z + _terrainGrid [x, y].terrainData.size.z) {
								player_terrain = _terrainGrid [x, y];
								// This is the shift that carries this tile to the centre; for
								// example, the player on [2,1] gives x_shif −1 and y_shif 0.
								x_shif = 1 - x;
								y_shif = 1 - y;
								break;
							}
						}
					}	
				}
			}
			// The inner break only leaves the y loop, so this check stops the x loop once a tile
			// is found.
			if (player_terrain != null) {
				break;
			}
		}
		if (player_terrain != _terrainGrid [1, 1]) {
			Terrain[,] newGrid = new Terrain[3,3];
			for (int x = 0; x < 3; x ++) {
				for (int y = 0; y < 3; y ++) {
					// Each shift is −1, 0 or 1, so an index that falls out of range wraps to the
					// far side. With x_shif −1, column 2 moves to 1, column 1 moves to 0, and
					// column 0 wraps to 2, which puts the trailing column ahead of the player.
					int newX = x + x_shif;
					if (newX < 0) {
						newX = 2;
					} else if (newX > 2) {
						newX = 0;
					}
					int newY = y + y_shif;
					if (newY < 0) {
						newY = 2;
					} else if (newY > 2) {
						newY = 0;
					}
					// Writing into a fresh array keeps source cells from being overwritten while
					// the shuffle is still reading them.
					newGrid [newX, newY] = _terrainGrid [x, y];
				}
			}
			_terrainGrid = newGrid;
			// Recomputes every position around the new [1,1], so the wrapped column lands one size
			// beyond the player's tile.
			UpdateTerrainPositionsAndNeighbors ();
		}
	}
}
