namespace DTOFrameworks
{
    //节点游标
    public interface ITreeVisitor
    {
        /// <summary>
        /// 当前游标移动到父级节点上
        /// </summary>
        /// <returns></returns>
        bool MoveUp();

        /// <summary>
        /// 游标移动下一节点，不超过本级节点范围
        /// </summary>
        /// <returns>判断是否存在下一节点</returns>
        bool MoveNext();

        /// <summary>
        /// 当前节点,移动游标到该节点上的第一个子节点
        /// </summary>
        /// <returns></returns>
        bool MoveFirstChild();

        /// <summary>
        /// Returns the node under the cursor; the untyped form leaves callers to cast.
        /// </summary>
        object GetValue();

        /// <summary>
        /// Places the cursor on the given node; the result reports whether the move happened.
        /// </summary>
        bool MoveTo(object t);
    }

    //节点游标
    public interface ITreeVisitor<T>
    {
        /// <summary>
        /// 当前游标移动到父级节点上
        /// </summary>
        /// <returns></returns>
        bool MoveUp();

        /// <summary>
        /// 游标移动下一节点，不超过本级节点范围
        /// </summary>
        /// <returns>判断是否存在下一节点</returns>
        bool MoveNext();

        /// <summary>
        /// 当前节点,移动游标到该节点上的第一个子节点
        /// </summary>
        /// <returns></returns>
        bool MoveFirstChild();

        /// <summary>
        /// Typed form of the cursor, so callers get T without casting.
        /// </summary>
        T GetValue();

        bool MoveTo(T t);
    }
}
