/*
 * Pools debris cubes. CreateCube and CreateCubeInom fill an x by y by z grid near a position,
 * taking cubes from UnActiveCube first and otherwise instantiating a random prefab parented to
 * this object. Each placed cube goes into liveCube, is activated and gets DestSec(desto) from its
 * CubeDest component. Callers reach the single instance through the static Instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CubeManager : MonoBehaviour {
	public static CubeManager Instance;

	public GameObject[] cubePref;
	public List<GameObject> liveCube;
	public List<GameObject> UnActiveCube;

	public float desto = 1.0f;

	[System.Serializable]
	public class Bulidxyz {
		public int x;
		public int y;
		public int z;
		public Vector3 offset;

		public Bulidxyz(int xi, int yi, int zi, Vector3 iOffset) {
			x = xi;
			y = yi;
			z = zi;
			offset = iOffset;
		}
	}
	
	private void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Cells are counted from 1, so a 2 by 3 by 2 request places 12 cubes.
	/// </summary>
	public void CreateCube(Vector3 destPosition, Bulidxyz buildxyz) {
		for(int x = 1; x <= buildxyz.x; x++) {
			for(int y = 1; y <= buildxyz.y; y++) {
				for(int z = 1; z <= buildxyz.z; z++) {
					// findCube returns the last inactive cube without removing it. The Remove
					// below is what takes it out of the pool; without it, the same cube would be
					// handed out again for the next cell.
					GameObject cube = findCube();
					if(cube != null) {
						
						UnActiveCube.Remove(cube);
						liveCube.Add(cube);
						
						PlaceCube(x, y, z, destPosition, buildxyz.offset, cube);

					} else {
					
						cube = Instantiate(cubePref[UnityEngine.Random.Range(0, cubePref.Length)]);
						cube.transform.SetParent(gameObject.transform);
						liveCube.Add(cube);
						PlaceCube(x, y, z, destPosition, buildxyz.offset, cube);
						
					}
				}
			}
		}
	}

	/// <summary>
	/// Performs the same grid fill as CreateCube, with the sizes and offset passed separately.
	/// </summary>
	public void CreateCubeInom(Vector3 destPosition, int xB, int yB, int zB, Vector3 NOffset) {
		for(int x = 1; x <= xB; x++) {
			for(int y = 1; y <= yB; y++) {
				for(int z = 1; z <= zB; z++) {
					GameObject cube = findCube();
					if(cube != null) {
						
						UnActiveCube.Remove(cube);
						liveCube.Add(cube);
						
						PlaceCube(x, y, z, destPosition, NOffset, cube);
						
					} else {
						
						cube = Instantiate(cubePref[UnityEngine.Random.Range(0, cubePref.Length)]);
						cube.transform.SetParent(gameObject.transform);
						liveCube.Add(cube);
						PlaceCube(x, y, z, destPosition, NOffset, cube);
						
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the tail of the pool. It returns null when the pool is empty, which makes the caller
	/// instantiate a new cube.
	/// </summary>
	private GameObject findCube() {
		if(UnActiveCube.Count > 0) {
			return UnActiveCube[UnActiveCube.Count - 1];
		}
		return null;
	}

	private void PlaceCube(int x, int y, int z, Vector3 buildPosition, Vector3 offset, GameObject cube) {
		// Cells sit 2.4 units apart, and the first cell is 1 unit past position plus offset on
		// each axis. For x = 3 and a zero offset, the x coordinate is buildPosition.x + 1 + 2 *
		// 2.4 = buildPosition.x + 5.8.
		cube.transform.position = new Vector3(buildPosition.x + offset.x + 1 + (x - 1) * 2.4f, buildPosition.y + offset.y + 1 + (y - 1) * 2.4f, buildPosition.z + offset.z + 1 + (z - 1) * 2.4f);
		cube.SetActive(true);
		// Every cube prefab needs a CubeDest component for this call to succeed.
		cube.GetComponent<CubeDest>().DestSec(desto);

	}
}
