namespace GlobalDAL
{
    /// <summary>
    /// Marks a block creator. Nothing calls through the interface; callers hold CreateBlock.
    /// </summary>
    public interface ICreateBlock
    {
    }
}

namespace AldaVio
{
    /// <summary>
    /// The name the CreateBlock parts in namespace AldaVio see without a using of GlobalDAL.
    /// </summary>
    public interface ICreateBlock : GlobalDAL.ICreateBlock
    {
    }
}
