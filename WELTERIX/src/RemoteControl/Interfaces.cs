namespace WELTERIX.RemoteControl
{
  /// <summary>
  /// Mechanism of the remote communication with time switch
  /// </summary>
  public enum TransmissionType {
    /// <summary>
    /// Date will be read from time switch
    /// </summary>
    Read,
    /// <summary>
    /// Date will be writed to time switch
    /// </summary>
    Write
  }

  /// <summary>
  /// Contract for a serial or USB link to a time switch. Transmit and Receive report failures
  /// through Status rather than exceptions in their signatures.
  /// </summary>
  public interface ICommunicationInterface {
    /// <summary>
    /// True between a successful Open and Close.
    /// </summary>
    bool IsOpen
    {
      get;
    }
    string Name
    {
      get;
    }
    /// <summary>
    /// Open current port
    /// </summary>
		void Open();
    /// <summary>
    /// Transmission of the bytes to time switch
    /// </summary>
    /// <param name="Message">Bytes to transmission</param>
    /// <returns>Status of transmission</returns>
    Status Transmit(byte[] Message);
    /// <summary>
    /// Receive of the data from time switch
    /// </summary>
    /// <param name="Message">Bytes to receive</param>
    /// <returns>Status of transmission</returns>
    Status Receive(byte[] Message);
    /// <summary>
    /// Closes the port opened by Open.
    /// </summary>
    void Close();
  }
}
