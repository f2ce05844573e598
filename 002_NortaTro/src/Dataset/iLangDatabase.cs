namespace Dataset
{
    /// <summary>
    /// База данных с поддержкой нескольких языков
    /// </summary>
    public interface iLangDatabase
    {
        iTable TableLang { get; }
        /// <summary>
        /// BaseLang and CurrentLang are separate, so the current language can differ from the base
        /// one.
        /// </summary>
        int BaseLang { get; set; }
        int CurrentLang { get; set; }
    }

    /// <summary>
    /// Таблица с поддержкой нескольких языков
    /// </summary>
    public interface iMultiLangTable
    {
        int CurrentLang { get; set; }
    }

    /// <summary>
    /// Узел дерева с переводом
    /// </summary>
    public interface iTranslateTreeNode
    {
        /// <summary>
        /// Write-only here, so a node can be switched to another language but not asked which one
        /// it holds.
        /// </summary>
        int CurrentLang { set; }
        string Name { get; }
        string Comment { get; }
    }
}
