namespace BellaVia
{
    /// <summary>
    /// ファイルの種類（DocDocument.GetFilePath, SetFileName の番号）
    /// </summary>
    public static class FileKind
    {
        /// <summary>向日葵7ファイル(*.gh7)</summary>
        public const int cHimawari7 = 2;
    }
}
