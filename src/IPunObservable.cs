/// <summary>
/// Implementers receive a PhotonStream and PhotonMessageInfo in OnPhotonSerializeView to serialize
/// their state.
/// </summary>
public interface IPunObservable {
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
