/*
 * Every member is an alias of GetOff, so all five names share value 0.
 */
namespace BizEntity
{
	public enum GetonOrGetoff
	{
		GetOff,
		Getoff = GetOff,
		get_off = GetOff,
		getoff = GetOff,
		下车 = GetOff
	}
}
