// Stand-in for the OPC client library's COM factory (namespace OpcCom). The stand-in server in
// Opc.Da runs in this process, so there is no COM server for the factory to create.
namespace OpcCom
{
    public class Factory
    {
    }
}
