/// <summary>
/// Holds an index array, an index count, and a first vertex starting at -1.
/// </summary>
class Submesh {
	public int[] indexes = new int[0];
	public int indexCount = 0;
	public int firstVertex = -1;
}
