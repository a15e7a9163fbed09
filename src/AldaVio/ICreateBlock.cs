namespace GlobalDAL
{
    /// <summary>
    /// Marks a block creator. Nothing calls through the interface; callers hold CreateBlock.
    /// </summary>
    public interface ICreateBlock
    {
    }
}
