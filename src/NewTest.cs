/*
 * On Start, gets the JFSocket instance and sends four values in sequence through separate send
 * calls: a short, a byte, a short and an int.
 */
using UnityEngine;

public class NewTest : MonoBehaviour {

    public JFSocket mJFsorket;
    
	void Start () {
        
        mJFsorket = JFSocket.GetInstance();
        SendPlayerWorldMessage();
        
	}

    private void SendPlayerWorldMessage()
    {
        short modelId = 7;
        byte playId = 1;
        short worldId = 1001;
        int money = 123456;
        mJFsorket.send(modelId);
        mJFsorket.send(playId);
        mJFsorket.send(worldId);
        mJFsorket.send(money);
    }

}
