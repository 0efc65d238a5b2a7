/// <summary>
/// Declares the option sets that other code picks modes from, each as an enum marked serializable
/// with explicit integer values; nothing here holds logic or state.
/// </summary>
[System.Serializable]
public enum object_mode_enum {
	/// <summary>
	/// Each value is fixed explicitly, so a stored number keeps its meaning only while these
	/// assignments stay unchanged.
	/// </summary>
	SinglePlacement = 0,
	LinePlacement = 1	
}
[System.Serializable]
public enum raw_mode_enum {
	Windows = 0,
	Mac = 1	
}
[System.Serializable]
public enum raycast_mode_enum {
	Hit = 0,
	Height = 1	
}
[System.Serializable]
public enum resolution_mode_enum {
	Automatic = 0,
	Heightmap = 1,
	Splatmap = 2,
	Tree = 3,
	Detailmap = 4,
	Object = 5,
	Units = 6,
	Custom = 7,
	Colormap = 8	
}
[System.Serializable]
public enum rotation_mode_enum {
	Local = 0,
	World = 1	
}
[System.Serializable]
public enum select_mode_enum {
	free = 0,
	select = 1	
}
[System.Serializable]
public enum smooth_method_enum {
	lerp = 0,
	smoothstep = 1,
	clamp = 2	
}
[System.Serializable]
public enum subfilter_mode_enum {
	strength = 0,
	smooth = 1,
	lerp = 2	
}
[System.Serializable]
public enum subfilter_output_enum {
	max = 0,
	min = 1,
	average = 2,
	add = 3,
	subtract = 4	
}
