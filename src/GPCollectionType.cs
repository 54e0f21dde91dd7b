/// <summary>
/// Collection scope values: GLOBAL is 0 and FRIENDS is 1.
/// </summary>
public enum GPCollectionType
{
	GLOBAL,
	FRIENDS
}
