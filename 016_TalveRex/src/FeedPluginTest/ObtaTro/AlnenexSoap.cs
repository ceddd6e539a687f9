using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace FeedPluginTest.ObtaTro
{
    [ServiceContractAttribute(Namespace = "http://webservice.enfoque.com.br/WsAlnenex/", ConfigurationName = "ObtaTro.AlnenexSoap")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AlnenexSoap
    {
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/ListaCorretoras", ReplyAction = "*")]
        DataSet ListaCorretoras(string login, string senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/GetAtivosBMF", ReplyAction = "*")]
        DataSet GetAtivosBMF(string login, string senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/GetAtivosBVSP", ReplyAction = "*")]
        DataSet GetAtivosBVSP(string login, string senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/obterDadosDS", ReplyAction = "*")]
        DataSet obterDadosDS(string Tipo, string QueryString, string Login, string Senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/obterDados", ReplyAction = "*")]
        string obterDados(string Tipo, string QueryString, string Login, string Senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/ListaServidores", ReplyAction = "*")]
        System.Xml.XmlNode ListaServidores(string login, string senha);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/BuscaAtivoEspecifico", ReplyAction = "*")]
        DataSet BuscaAtivoEspecifico(string login, string senha, string nome);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/BuscaPorAtivo", ReplyAction = "*")]
        DataSet BuscaPorAtivo(string login, string senha, string codativo);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/JSON_LP", ReplyAction = "*")]
        string JSON_LP(string LOGIN, string SENHA, string CODIGO, DateTime DATAINICIAL, string PERIODO);

        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [OperationContractAttribute(Action = "http://webservice.enfoque.com.br/WsAlnenex/JSON_SID", ReplyAction = "*")]
        string JSON_SID(string LOGIN, string SENHA, string CODIGO, DateTime DATAINICIAL, int MINUTOS);
    }
}
