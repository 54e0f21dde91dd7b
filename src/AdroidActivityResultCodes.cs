/// <summary>
/// Result codes: RESULT_OK is -1, RESULT_CANCELED follows as 0, RESULT_FIRST_USER is 1.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED,
	RESULT_FIRST_USER = 1
}
