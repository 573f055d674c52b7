using UnityEngine;

/// <summary>
/// Members take the implicit values 0, 1 and 2 in declared order.
/// </summary>
public enum RealWorldTerrainDownloadType{
	
	data,
	file,
	www
	
}
