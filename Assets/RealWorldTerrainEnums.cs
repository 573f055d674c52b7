/*
 * Declares the option sets a real-world terrain generator chooses among: what to generate, terrain
 * or mesh output, texture source and provider, building and roof kinds, elevation handling and
 * update channel. It also lists the phases a generation run can be in, and declares a
 * parameterless completion callback.
 */
using UnityEngine;

public enum RealWorldTerrainGenerateBuildingPhase{
	
	house,
	wall	
	
}
public enum RealWorldTerrainGenerateTexture{
	
	noTexture,
	generateTextures
	
	
}
public enum RealWorldTerrainGenerateType{
	
	full,
	terrain,
	texture,
	additional
}
public enum RealWorldTerrainMaxElevation{
	
	autoDetect,
	realWorldValue
	
	
}
public enum RealWorldTerrainOSMBuildingType{
	house,
	wall
}

public enum RealWorldTerrainOSMRoofType{
	dome,
	flat
}
public enum RealWorldTerrainPhase{
	
	downloading,
	finish,
	generateHeightmaps,
	generateOSMBuildings,
	generateOSMGrass,
	generateOSMRivers,
	generateOSMRoads,
	generateOSMTrees,
	generateTerrains,
	generateTextures,
	idle,
	loadHeightmaps,
	unzipHeightmaps
	
}
public enum RealWorldTerrainResultType{
	
	terrain,
	mesh
	
}
public enum RealWorldTerrainTextureType{
	
	satellite,
	terrain,
	relief
	
}
public enum RealWorldTerrainTextureProvider{
	
	arcGIS,
	google,
	mapQuest,
	nokia,
	virtualEarth,
	openStreetMap,
	/// <summary>
	/// custom has the explicit value 999 rather than following openStreetMap, so adding providers
	/// before it leaves its stored integer unchanged.
	/// </summary>
	custom=999
	
}
public enum RealWorldTerrainUpdateType{
	
	all,
	alpha,
	beta,
	releaseCandidate,
	stable
	
}
public delegate void OnEndCallback();
