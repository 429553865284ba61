namespace Api.Client
{
    /// <summary>
    /// The API's test protocol model, handed to Device.StartMacro. No caller reads a member of it.
    /// </summary>
    public class ProtocolModel
    {
    }
}
