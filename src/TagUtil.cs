/// <summary>
/// Tag lookup: false for a null array, otherwise whether tags contains tag.
/// </summary>
public static class TagUtil
{
	public static bool hasTag(ItemTag tag, ItemTag[] tags)
	{
		return tags != null && System.Array.IndexOf(tags, tag) >= 0;
	}
}
