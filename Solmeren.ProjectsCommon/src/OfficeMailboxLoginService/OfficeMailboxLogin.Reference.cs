namespace Solmeren.ProjectsCommon.OfficeMailboxLoginService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetInfoCompletedEventHandler(object sender, GetInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetSystemsCompletedEventHandler(object sender, GetSystemsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void SetDictionaryItemCompletedEventHandler(object sender, SetDictionaryItemCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void UserAuth2CompletedEventHandler(object sender, UserAuth2CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void UserAuthCompletedEventHandler(object sender, UserAuthCompletedEventArgs e);
}
