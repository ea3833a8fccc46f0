namespace VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService
{
    /// <summary>
    /// Contract of <b>Legislative Bodies Service</b> to get information and publish data.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2012/09/18/", ConfigurationName="DALDADOR.LegislativeBodiesService.LegislativeBodies")]
    public interface LegislativeBodies
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/GetAll", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/GetAllResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService.LegislativeBody> GetAll(System.Guid token);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/Create", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/CreateResponse")]
        Solmeren.Common.Responses.ActionResult Create(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService.LegislativeBody legislativeBody);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/Update", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/UpdateResponse")]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService.LegislativeBody legislativeBody);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/Delete", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/DeleteResponse")]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, int id);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/GetLegislativeBodyType", ReplyAction="http://cyvera.pl/daldador/2012/09/18/LegislativeBodies/GetLegislativeBodyTypeResponse")]
        System.Nullable<VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService.TermType> GetLegislativeBodyType(System.Guid token, int id);
    }
}
