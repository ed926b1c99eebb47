/*
 * Explicit values 0 to 4 keep each state's number fixed if members are reordered.
 */
namespace BizEntity
{
	/// <summary>
	/// 上传状态
	/// </summary>
	public enum UploadStateEnum
	{
		INIT = 0,
		刚插入缓存数据 = 1,
		HasUploading = 2,
		上传成功 = 3,
		上传失败 = 4
	}
}
