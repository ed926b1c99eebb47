namespace BizEntity
{
	public enum GetonOrGetoff
	{
		GetOff
	}
}
