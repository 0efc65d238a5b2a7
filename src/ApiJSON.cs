/*
 * Plain serializable data classes for ad records. AdJsonFileData holds a list of AdSlotData, and
 * each of those holds a list of AdData with texture, install and download flags plus timestamps.
 * JsonFileData and JsonSlotData mirror a payload of slot entries, each with an id, update time,
 * active flag and two URLs.
 */
using UnityEngine;
using System;

[Serializable]
public class AdJsonFileData {
	public System.Collections.Generic.List<AdSlotData> slotInts = new System.Collections.Generic.List<AdSlotData>();
	/// <summary>
	/// A null argument becomes a new empty list, so slotInts is never null after construction and
	/// callers can add to it directly.
	/// </summary>
	public AdJsonFileData(System.Collections.Generic.List<AdSlotData> newSlotIntsData = null) {
		slotInts = (newSlotIntsData == null) ? new System.Collections.Generic.List<AdSlotData>() : newSlotIntsData;
	}
}
[Serializable]
public class AdSlotData {
	public int slotInt;
	public System.Collections.Generic.List<AdData> advert = new System.Collections.Generic.List<AdData>();
	public int lastSlotId;
	/// <summary>
	/// The default slotInt of -1 marks a slot built without a number; as above, a null ad list is
	/// swapped for an empty one.
	/// </summary>
	public AdSlotData(int newSlotInt = -1, System.Collections.Generic.List<AdData> newAdvert = null) {
		slotInt = newSlotInt;
		advert = (newAdvert == null) ? new System.Collections.Generic.List<AdData>() : newAdvert;
	}
}
[Serializable]
public class AdData {
	public int adTextureId = -1;
	public char slotChar;
	public string fileName;
	public bool isTextureFileCached;
	public bool isTextureReady;
	public bool isInstalled;
	public bool isSelf;
	public bool isActive;
	public bool isDownloading;
	public long lastUpdated;
	public long newUpdateTime;
	public string imgUrl;
	public string adUrl;
	public string packageName;
	/// <summary>
	/// Only slotChar is set here; adTextureId keeps its -1 default and the other fields keep their
	/// zero, false or null defaults.
	/// </summary>
	public AdData (char inSlotChar = '\0') {
		slotChar = inSlotChar;
	}
}


//----------------------------------------------------------------
[Serializable]
public class JsonFileData {
	public System.Collections.Generic.List<JsonSlotData> slots;
	public System.Collections.Generic.List<JsonSlotData> containers;
}
[Serializable]
public class JsonSlotData {
	public string slotid;
	public long updatetime;
	public bool active;
	public string adurl;
	public string imgurl;
}
