/*
 * Loads and sets up the player character and drives its keyboard movement. On Start it reads an
 * encrypted file from streaming assets, decrypts it with AES-CBC, zlib-decompresses it and loads
 * the bytes as an assembly. It then attaches that assembly's FollowCamera type to a scene camera
 * and mounts a weapon prefab on a hand node. Each frame, Update turns WASD input into a facing
 * rotation and a game state and plays the matching animation clip. LateUpdate then moves the
 * CharacterController while in the move state and snaps the body onto the Ground layer.
 */
using UnityEngine;
using System.Reflection;
using System;
using System.Net;
using System.Security.Cryptography;

public class ArtPlayerController : MonoBehaviour
{
	public string IV = "00000000000000000000000000000000";
	public string Key = "00000000000000000000000000000000";
	/// <summary>
	/// Width in bytes of the big-endian plaintext-length header that starts the encrypted file;
	/// _Decrypte reads only 2 or 4.
	/// </summary>
	int pkgLen = 4;

	 float m_speed = 6.525f;
	 Transform m_trans;
	 bool m_isKeyDown = false;
	 Quaternion m_quaternion;
	 Animator m_animator;
	 CharacterController m_characterController;
	 Assembly m_xgameData;

	 enum CreatureGameState
	 {
		CGS_None = 0,
	    CGS_Idle,
		CGS_Move,
	}
	CreatureGameState m_animState = CreatureGameState.CGS_None;
	CreatureGameState m_creatureGameState = CreatureGameState.CGS_Idle;

	Transform m_weaponNodeTrans;

	/// <summary>
	/// Created once by InitCry; _Decrypte relies on it being set first.
	/// </summary>
	System.Security.Cryptography.Rijndael aes;

	byte[] iv;

	byte[] key;

	bool m_hasInitCry = false;

	void Start ()
	{
		// Must run first, because the FollowCamera type added below comes only from the loaded
		// assembly.
		LoadDLL();
		m_trans = transform;
		m_speed = 6.525f;
		m_animator = GetComponent<Animator>();
		m_characterController = GetComponent<CharacterController>();

		GameObject go = GameObject.Find("MainCameraGB");
		// Assembly.GetType returns null when the type is absent, so AddComponent then fails; the
		// camera object must also exist by this name.
		go.AddComponent(m_xgameData.GetType("FollowCamera"));

		InitWeapon();
	}

	void InitWeapon()
	{
		// Searches the whole hierarchy under this object; when the node is missing, no weapon is
		// mounted.
		m_weaponNodeTrans = GetTrans(transform, "weaponNodeRight");
		if(m_weaponNodeTrans != null)
		{
			// Zeroed local position and rotation with unit scale make the knife sit exactly on the
			// node's pivot.
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Weapon/knife_10"));
			Transform trans = go.transform;
			trans.parent = m_weaponNodeTrans;
			trans.localPosition = Vector3.zero;
			trans.localEulerAngles = Vector3.zero;
			trans.localScale = Vector3.one;
		}
	}
	

	void Update ()
	{
		UpdateInputMove();
		UpdateAnim();
	}

	/// <summary>
	/// Movement runs here, after Update has set the state and facing for this frame.
	/// </summary>
	void LateUpdate ()
	{
		if(m_creatureGameState == CreatureGameState.CGS_Move)
		{
			HandleAnimMove();
		}
		CorrectHeight(transform);
	}
	
	void UpdateAnim()
	{
		// Play restarts a clip from time 0, so it is called only when the state changes rather
		// than every frame.
		if(m_creatureGameState != m_animState && m_animator != null)
		{
			switch(m_creatureGameState)
			{
			case CreatureGameState.CGS_Idle:
			{
				m_animator.Play("idle", 0, 0);
				m_animState = CreatureGameState.CGS_Idle;
			}
				break;
			case CreatureGameState.CGS_Move:
			{
				m_animator.Play("run", 0, 0);
				m_animState = CreatureGameState.CGS_Move;
			}
				break;
			}
		}
	}

	void HandleAnimMove()
	{
		m_trans.rotation = m_quaternion;
		// Local forward scaled by speed becomes a world-space velocity; multiplying by deltaTime
		// gives this frame's step.
		Vector3 pos = m_trans.TransformDirection(Vector3.forward * m_speed); 
		HandleMove(pos * Time.deltaTime); 
	}

	void HandleMove(Vector3 pos)
	{
		m_characterController.Move(pos);
	}

	void UpdateInputMove()
	{
		Vector2 keyDirection = Vector2.zero;
		// Later checks overwrite earlier ones, so S wins over W and A wins over D when both are
		// held.
		if(Input.GetKey(KeyCode.W))
		{
			keyDirection.y = 1;
		}
		if(Input.GetKey(KeyCode.S))
		{
			keyDirection.y = -1;
		}
		if(Input.GetKey(KeyCode.D))
		{
			keyDirection.x = 1;
		}
		if(Input.GetKey(KeyCode.A))
		{
			keyDirection.x = -1;
		}
		if(keyDirection == Vector2.zero)
		{
			m_speed = 0;
			if(m_isKeyDown)
			{
				m_isKeyDown = false;
				m_isKeyDown = false;
				m_creatureGameState = CreatureGameState.CGS_Idle;
			}
		}
		else
		{
			// Camera space looks down negative z, so W (y = 1) becomes (0, 0, -1), which is the
			// camera's forward.
			Vector3 _interestPoint = new Vector3(keyDirection.x, 0, -keyDirection.y); 
			// The Vector3 widens to a Vector4 with w = 0, so only rotation applies; y is then
			// flattened to keep the facing horizontal.
			_interestPoint = Camera.main.cameraToWorldMatrix * _interestPoint;
			_interestPoint.y = 0;

			m_quaternion = Quaternion.LookRotation(_interestPoint);
			m_isKeyDown = true;
			m_creatureGameState = CreatureGameState.CGS_Move;
			m_speed = 6.25f; 

		}
	}

	public static void CorrectHeight(Transform trans, float deltaHeight = 0)
	{
		// Casts straight down from 0.7 above the pivot for up to 100 units, and only against the
		// Ground layer.
		Ray ray = new Ray(trans.position + new Vector3(0, 0.7f, 0), new Vector3(0f, -1f, 0f));
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Ground")))
		{
			Vector3 _p = trans.position;
			// On a hit the height becomes the ground plus deltaHeight; with no hit the position is
			// left unchanged.
			_p.y = hit.point.y + deltaHeight;
			trans.position = _p;
		}
	}

	void LoadDLL()
	{
		// Loads only once per component; a missing file makes OpenRead throw.
		if(m_xgameData == null)
		{
			string path = Application.streamingAssetsPath + "/xgame.tortador";

			using(System.IO.Stream stream = System.IO.File.OpenRead(path))
			{
				// Reads the whole file into memory, then decrypts it and decompresses it in that
				// order.
				byte[] content = new byte[stream.Length];
				stream.Read(content, 0, content.Length);
				stream.Close();

				InitCry();
				byte[] contentDecry = Decrypte(content);
				m_xgameData = Assembly.Load(contentDecry);
			}
		}
	}

	/// <summary>
	/// Checks all direct children first, then recurses into each child in turn; parentTrans itself
	/// is never matched, and null means not found.
	/// </summary>
	Transform GetTrans(Transform parentTrans , string needTransName)
	{
		for(int idex = 0 ; idex < parentTrans.childCount ; idex ++)
		{
			Transform tempTrans = parentTrans.GetChild(idex);
			if(tempTrans.name.Equals(needTransName))
			{
				return tempTrans;
			}
		}
		for(int idex = 0 ; idex < parentTrans.childCount ; idex ++ )
		{
			Transform tempTrans = parentTrans.GetChild(idex);
			Transform targetTrans = GetTrans(tempTrans , needTransName);
			if(targetTrans != null)
				return targetTrans;
		}
		return null;
	}

	void InitCry()
	{
		if(m_hasInitCry)
			return;
		m_hasInitCry = true;
		aes = new RijndaelManaged();
		// Zero padding is stripped in _Decrypte by truncating to the length header.
		aes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
		aes.Mode = System.Security.Cryptography.CipherMode.CBC;

		setIV(IV);
		setKey(Key);
	}
	
	private void setIV(string hexString)
	{
		if (aes == null)
			return;
		iv = ParseHexString(hexString);
	}

	private void setKey(string hexString)
	{
		if (aes == null)
			return;
		key = ParseHexString(hexString);
	}
	
	/// <summary>
	/// Each pair of hex characters becomes one byte, so 32 characters give 16 bytes; an odd-length
	/// string makes the last Substring throw.
	/// </summary>
	private byte[] ParseHexString(string hexString) 
	{
		byte[] hexBytes = new byte[(int)System.Math.Ceiling(hexString.Length / 2.0)];
		for(int i = 0; i < hexBytes.Length; i++)
		{
			string byteValue = hexString.Substring(i * 2, 2);
			hexBytes[i] = byte.Parse(byteValue, System.Globalization.NumberStyles.AllowHexSpecifier); 
		}
		
		return hexBytes;
	}

	private byte[] Decrypte(byte [] b)
	{
		byte[] x =	 _Decrypte(b);
		byte[] res = Decompress(x);
		return res; 
	}

	private byte[] _Decrypte (byte[] inData) 
	{
		// This local shadows the field: the field is the header width, and this holds the
		// plaintext length read from the header.
		uint pkgLen = 0;
		switch(this.pkgLen)
		{
		case 2:
			// The header is big-endian; for example, bytes 00 00 01 00 with width 4 give 256.
			pkgLen = (uint)IPAddress.NetworkToHostOrder((short)BitConverter.ToUInt16(inData, 0));
			break;
		case 4:
			pkgLen = (uint)IPAddress.NetworkToHostOrder((int)BitConverter.ToUInt32(inData, 0));
			break;
		}
		
		ICryptoTransform decryptor = aes.CreateDecryptor(key, iv);
		byte[] ret = new byte[(long)pkgLen];
		
		// Decrypts everything after the header, then keeps only the first pkgLen bytes to drop the
		// padding.
		byte[] temp = decryptor.TransformFinalBlock(inData, this.pkgLen, inData.Length - this.pkgLen);
		Array.Copy(temp, ret, (long)pkgLen);
		return ret;
	}

	private byte[] Decompress (byte[] input)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream(input);
		ComponentAce.Compression.Libs.zlib.ZInputStream zInput = new ComponentAce.Compression.Libs.zlib.ZInputStream(stream);
		System.IO.MemoryStream rec = new System.IO.MemoryStream();
		byte[] curByte = new byte[1024 * 4];
		int nNeedRead = 0;
		// Reads the zlib stream in 4 KB chunks until read returns zero or less.
		while((nNeedRead = zInput.read(curByte, 0, (int)curByte.Length)) > 0)
			rec.Write(curByte, 0, nNeedRead);
		return rec.ToArray();
	}
}
