namespace tk2dRuntime
{
    /// <summary>
    /// Implemented by items that depend on a sprite collection. ForceBuild is meant for edit mode.
    /// </summary>
    public interface ISpriteCollectionForceBuild
	{
        /// <summary>
        /// Returns true if this needs the specified sprite collection
        /// </summary>
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

        /// <summary>
        /// Forces the item to build in edit mode
        /// </summary>
        void ForceBuild();
	}
}
