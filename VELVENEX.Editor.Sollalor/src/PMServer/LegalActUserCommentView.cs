namespace VELVENEX.Editor.Sollalor.PMServer {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://solmeren-galdavia/prawomiejscowe/webservices/")]
    public class LegalActUserCommentView {
        
        private int oidField;
        
        private string userNameField;
        
        private int legalActOidField;
        
        private string commentTextField;
        
        private bool isAporovedField;
        
        private bool isRemovedByAdminField;
        
        private System.DateTime dateCreatedField;

        public LegalActUserCommentView() {
        }

        public int Oid
        {
            get {
                return this.oidField;
            }
            set {
                this.oidField = value;
            }
        }
        
        public string UserName
        {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public int LegalActOid
        {
            get {
                return this.legalActOidField;
            }
            set {
                this.legalActOidField = value;
            }
        }
        
        public string CommentText
        {
            get {
                return this.commentTextField;
            }
            set {
                this.commentTextField = value;
            }
        }
        
        public bool IsAporoved
        {
            get {
                return this.isAporovedField;
            }
            set {
                this.isAporovedField = value;
            }
        }
        
        public bool IsRemovedByAdmin
        {
            get {
                return this.isRemovedByAdminField;
            }
            set {
                this.isRemovedByAdminField = value;
            }
        }
        
        public System.DateTime DateCreated
        {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
    }
}
