namespace VELVENEX.Editor.Services.DALDADOR.KeywordsService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Definiuje typ słowa (regularne, referencja lub scalające)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeywordType", Namespace="http://schemas.cyvera.pl/daldador/2012/09/18/")]
    public enum KeywordType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refrence = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Merge = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyvera.pl/daldador/2015/07/07/", ConfigurationName="DALDADOR.KeywordsService.Keywords")]
    public interface Keywords {
        
        /// <summary>
        /// Pobranie słów regularnych wraz referencjami oraz słów scalających
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Get", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> Get(System.Guid token);

        /// <summary>
        /// Pobranie tylko słów regularnych (wraz referencjami)
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegular", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetRegular(System.Guid token);

        /// <summary>
        /// Sprawdza, czy dane słowo kluczowe jest przypisane do aktu prawnego
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/HasLegalActs", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/HasLegalActsResponse")]
        bool HasLegalActs(System.Guid token, System.Guid guid);

        /// <summary>
        /// Dodaje nowe słowo do systemu a także dodaje go do instytucji
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Create", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/CreateResponse")]
        Keyword Create(System.Guid token, Keyword keyword);

        /// <summary>
        /// Usuwa słowo
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Delete", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/DeleteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult Delete(System.Guid token, System.Guid guid);

        /// <summary>
        /// Aktualizuje podstawowe dane
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Update", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/UpdateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult Update(System.Guid token, Keyword keyword);

        /// <summary>
        /// Dodaje referencje do słowa
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/AddRefrences", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/AddRefrencesResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>> AddRefrences(System.Guid token, System.Guid guid, System.Guid[] guids);

        /// <summary>
        /// Usuwa referencję
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveRefrence", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveRefrenceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult RemoveRefrence(System.Guid token, System.Guid keyword, System.Guid refrence);

        /// <summary>
        /// Dodaje słowa łączone
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/AddMerges", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/AddMergesResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>> AddMerges(System.Guid token, System.Guid guid, System.Guid[] guids, string userName);

        /// <summary>
        /// Usuwa słowo z lontu słowa łączonego
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveMerges", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveMergesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult RemoveMerges(System.Guid token, System.Guid keyword, System.Guid refrence, string userName);

        /// <summary>
        /// Pobierz słowa regularne wraz ze słowami łączonymi
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularAndMarged", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularAndMargedResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetRegularAndMarged(System.Guid token);

        /// <summary>
        /// Pobierz lont z uwzględnieniem tych, którymi się opiekujemy
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsByMergeGuid", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsByMergeGuidResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetKeywordsByMergeGuid(System.Guid token, System.Guid mergedGuid);

        /// <summary>
        /// Pobierz lont referencji.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsByReferenceGuid", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsByReferenceGuidResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetKeywordsByReferenceGuid(System.Guid token, System.Guid mergedGuid);

        /// <summary>
        /// Pobierz słowa scalane
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetMergingKeywordsByGuid", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetMergingKeywordsByGuidResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetMergingKeywordsByGuid(System.Guid token, System.Guid mergedGuid);

        /// <summary>
        /// Dodaje lub Aktualizuje słowo systemowe na stronie
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/AddOrUpdateDisplayName", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/AddOrUpdateDisplayNameResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult AddOrUpdateDisplayName(System.Guid token, System.Guid guid, string displayName, string userName);

        /// <summary>
        /// Pobierz słowa regularne i scalające (nie pobiera scalonych)
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetMergedAndRegularWithoutMerged", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetMergedAndRegularWithoutMergedResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetMergedAndRegularWithoutMerged(System.Guid token);

        /// <summary>
        /// Tworzy liste słów dla użytkownika
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/CreateKeywordsList", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/CreateKeywordsListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult CreateKeywordsList(System.Guid token, Keyword[] keywords);

        /// <summary>
        /// Wybiera słowa z pliku XML
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetSelectedKeywordsFromFile", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetSelectedKeywordsFromFileResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetSelectedKeywordsFromFile(System.Guid token);

        /// <summary>
        /// Pobiera listę słów regularnych i łączonych kluczowych
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularKeywords", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularKeywordsResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetRegularKeywords(System.Guid token, bool hasOnlyLegalAct);

        /// <summary>
        /// Pobiera wszystkie słowa systemowe łączone, które mają przynajmniej raz uzyty 
        /// element lontu
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetAllRegularsWhichAreMergedKeywords", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetAllRegularsWhichAreMergedKeywordsResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetAllRegularsWhichAreMergedKeywords(System.Guid token);

        /// <summary>
        /// Sprawdza czy jest przypisany podrzędny element 
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/HasChild", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/HasChildResponse")]
        bool HasChild(System.Guid token, System.Guid keywordGuid);

        /// <summary>
        /// Returns list of all entry keywords that have at least one children (regular keywords).
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsWithChilds", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsWithChildsResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetKeywordsWithChilds(System.Guid token);

        /// <summary>
        /// Removes global refrence from main tree
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveGlobalRefrence", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/RemoveGlobalRefrenceResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult RemoveGlobalRefrence(System.Guid token, System.Guid parent, System.Guid child);

        /// <summary>
        /// Adds global refrences.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/AppendGlobalRefrences", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/AppendGlobalRefrencesResponse")]
        Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>> AppendGlobalRefrences(System.Guid token, System.Guid guid, System.Guid[] guids);

        /// <summary>
        /// Creates new entry regular keyword.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/CreateGlobal", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/CreateGlobalResponse")]
        Keyword CreateGlobal(System.Guid token, Keyword keyword);

        /// <summary>
        /// Aktualizuje zaistniejące słówo regularne używane tylko do powiązań
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/UpdateGlobal", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/UpdateGlobalResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult UpdateGlobal(System.Guid token, Keyword keyword);

        /// <summary>
        /// Returns regular keywords and refrences without creating any keywords.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularAndReferencedWithoutInstitutionId" +
            "", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetRegularAndReferencedWithoutInstitutionIdResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<Keyword> GetRegularAndReferencedWithoutInstitutionId(System.Guid token);

        /// <summary>
        /// Adds keywords if some are missing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/AddKeywordsToKeywordsList", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/AddKeywordsToKeywordsListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult AddKeywordsToKeywordsList(System.Guid token, Keyword[] keywords);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Subscribe", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/SubscribeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult Subscribe(System.Guid token);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/Unsubscribe", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/UnsubscribeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Solmeren.Common.Responses.ActionResult<System.Collections.ObjectModel.ReadOnlyCollection<System.Guid>>))]
        Solmeren.Common.Responses.ActionResult Unsubscribe(System.Guid token);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsTags", ReplyAction="http://cyvera.pl/daldador/2015/07/07/Keywords/GetKeywordsTagsResponse")]
        System.Collections.ObjectModel.ReadOnlyCollection<KeywordTags> GetKeywordsTags(System.Guid token);
    }
}
