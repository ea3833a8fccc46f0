namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums
{
    /// <summary>
    /// Enum okreslający typ składnika. Jest on składnikiem sufiksu dla kodu typu artykułu i punktu
    ///<example>
    ///   <code>
    ///      <Style_NN>...</Style_NN>
    ///   </code>
    ///</example>
    ///<para>
    /// gdzie głowa odpowiada za typ składnika tzn:
    /// </para>
    /// <list type="bullet">
    /// <item>
    ///   <term>Style_</term>
    ///   <description>
    ///   CitationElemenType.OtherType
    ///   </description>
    /// </item>
    /// <item>
    ///   <term>CZ_WSP_LIT_W_</term>
    ///   <description>
    ///   CitationElemenType.CitationByLetter
    ///   </description>
    /// </item>
    /// <item>
    ///   <term>CZ_WSP_PKT_W_</term>
    ///   <description>
    ///   CitationElemenType.CitationByPoint
    ///   </description>
    /// </item>
    /// <item>
    ///   <term>CZ_WSP_TIR_W_</term>
    ///   <description>
    ///   CitationElemenType.CitationByTiret
    ///   </description>
    /// </item>
    /// </list>
    ///<para>
    /// a ogon NN to nazwa stylu tzn: LIT, LIT_W_PKT, PKT, TIR_W_LIT itd.
    /// </para>
    /// </summary>
    public enum CitationElementType
    {
        /// <summary>
        /// Ma skaldnik nie cytowany - zwykły tekst np. PKT
        /// </summary>
        OtherType = 0,
        /// <summary>
        /// Ma skaldnik cytowany literą - CZ_WSP_LIT_W_ 
        /// </summary>
        CitationByLetter = 1,  
        /// <summary>
        /// Ma skaldnik cytowany punktem - CZ_WSP_PKT_W_
        /// </summary>
        CitationByPoint = 2,    
        /// <summary>
        /// Ma skaldnik cytowany tiretem CZ_WSP_TIR_W_
        /// </summary>
        CitationByTiret = 3     
    }
}
