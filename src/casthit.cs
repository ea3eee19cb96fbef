/// <summary>
/// Plain value record pairing an index, a distance and a name.
/// </summary>
struct casthit
{
	public int index;
	public float distance;
	public string name;
}
