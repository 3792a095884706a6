namespace Common
{
    /// <summary>
    /// A window that ViewList asks to open a saved rule when Rediger is clicked.
    /// </summary>
    public interface IEdit
    {
        void SetEdit(CompoData cd);
    }
}
