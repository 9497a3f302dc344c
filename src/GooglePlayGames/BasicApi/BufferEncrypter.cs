namespace GooglePlayGames.BasicApi
{
  /// <summary>
  /// Callback to encrypt/decrypt data buffers (e.g. saved game data).
  /// Callback will receive an indicator of whether this is an encryption
  /// or decryption operation. The implementation should return
  /// the encrypted or decrypted data, respectively.
  /// </summary>
  public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
