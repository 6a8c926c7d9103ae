namespace EntLibRepositoryGen.Gui
{
    /// <summary>
    /// The kinds of repository command FEditCommand creates, one for each RepCommand subclass.
    /// </summary>
    public enum RepCommandType
    {
        GetAll,
        GetMany,
        GetOne,
        Add,
        Update,
        Remove
    }
}
