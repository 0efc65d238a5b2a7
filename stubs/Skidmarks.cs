// Stand-in for the vehicle physics asset's skidmark drawer: keeps the mark sections in a ring buffer, draws nothing.
using UnityEngine;

public class Skidmarks : MonoBehaviour {
	public class MarkSection {
		public Vector3 pos;
		public Vector3 normal;
		public float intensity;
		public float width;
		public int lastIndex;
	}

	public int maxMarks = 1024;
	public int markCount;
	public MarkSection[] marks;

	// Stores a section joined to lastIndex (-1: a new mark) and returns its index.
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, float width, int lastIndex) {
		if (marks == null) marks = new MarkSection[maxMarks];
		int index = markCount % maxMarks;
		marks[index] = new MarkSection { pos = pos, normal = normal, intensity = intensity, width = width, lastIndex = lastIndex };
		markCount++;
		return index;
	}
}
