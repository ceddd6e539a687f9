/*
 * WCF contract a test script calls on its target: it reads the name and expected video properties
 * for a setup, applies a setup, and executes single steps.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace AutomatedTestInterfaces
{
    // WCF
    [ServiceContract]
    public interface IScriptTarget
    {
        [OperationContract]
        string GetName();

        [OperationContract]
        ICollection<KeyValuePair<VideoProperty, string>> GetExpectedProperties(ScriptSetup setup);

        [OperationContract]
        bool ScriptSetup(ScriptSetup setup);

        [OperationContract]
        bool ExecuteStep(ScriptStep step);
    }
}
