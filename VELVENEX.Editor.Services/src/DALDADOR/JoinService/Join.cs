namespace VELVENEX.Editor.Services.DALDADOR.JoinService {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.cyvera.pl/daldador/", ConfigurationName="DALDADOR.JoinService.Join")]
    public interface Join {
        
        [OperationContractAttribute(Action="http://www.cyvera.pl/daldador/Join/Join", ReplyAction="http://www.cyvera.pl/daldador/Join/JoinResponse")]
        JoinResult Join(LoginData login, ServicesVersion versions);
        
        [OperationContractAttribute(Action="http://www.cyvera.pl/daldador/Join/Login", ReplyAction="http://www.cyvera.pl/daldador/Join/LoginResponse")]
        JoinResult Login(
                    [System.ServiceModel.MessageParameterAttribute(Name="login")] LoginData login1, 
                    ServicesVersion versions);
        
        [OperationContractAttribute(Action="http://www.cyvera.pl/daldador/Join/LoginAnonymous", ReplyAction="http://www.cyvera.pl/daldador/Join/LoginAnonymousResponse")]
        JoinResult LoginAnonymous(int institutionId, ServicesVersion versions);
    }
}
