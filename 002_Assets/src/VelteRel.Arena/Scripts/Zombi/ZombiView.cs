/*
 * Drives a zombie on screen: weapon choice, aiming and firing bullets, taking damage, random roars
 * and fading through Transparency. ReadParameter applies the parameter's facing and weapon. Aim
 * sets the barrel, and Shoot spawns and tags a bullet; when the bullet is destroyed,
 * BulletDestroyedCallback hands control back to the caller's callback. Damaged adds to
 * CountDamage, which Life subtracts from HP. Update restores full opacity if Transparency stays at
 * zero for over a second outside the Main scene.
 */
using System;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel;
using UnityEngine;
using Random = UnityEngine.Random;
using com.VelteRel.Games.ZombiBattle;

public class ZombiView : HasParameter
{
	private ZBGameController _controller;
	public float Angle = 45 ;
	public float Force = 600 ;
	public CharacterType CharacterType;
	public BulletZombi[] BulletPrefs;
	public BulletZombi BulletPref;
	public int HP = 6;
	public int weaponId = 1;
	public ZBAnimator Animator;
	public Transform BarrelPoint;
	/// <summary>
	/// The caller's callback, stored by Shoot and run by BulletDestroyedCallback.
	/// </summary>
	Action _bulletDestroyedCallback;
	public int viewId;
	public Animator DamageEffect;
	Animator _damageEffect;
	public BulletZombi LastBullet;
	public Renderer BodyRender;
	public Renderer SnilsRender;
	
	public Material BaseMaterial;
	public Material TransparencyMaterial;
	public Transform EffectContainer;
	public bool UpdateTest;
	public GameObject TrainingTarget;
	SpriteRenderer _trainingSpriteRenderer;
	public GameObject ZombieModel;
	public Color BulletColor;
	bool _isTraning;
	public Transform ClockPoint;

	#region ZombieVoice
	/// <summary>
	/// Realtime second after which the next roar may play.
	/// </summary>
	float _nextRoarTime = 0F;
	#endregion
	
	/// <summary>
	/// Texture captured by SaveBaseMaterials and reapplied on every Transparency change.
	/// </summary>
	private Texture _mainTexture;

	public Transform tr;

	new public IZombiViewArg Parameter
	{
		get	{ return (IZombiViewArg)base.Parameter; }
		set	{ base.Parameter = value;}
	}

	/// <summary>
	/// HP minus damage taken; for example, HP 6 after 4 damage gives 2. It can drop below zero.
	/// </summary>
	public int Life
	{
		get{ return HP - CountDamage; }
	}

	public int CountDamage { get; set; }

	/// <summary>
	/// The first roar is scheduled 15 to 30 seconds ahead. In the Main scene the weapon follows the
	/// player's selection, and OnDestroy removes the subscription.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		CountDamage = 0;
		
		_nextRoarTime = Time.realtimeSinceStartup + Random.Range(15F, 30F);
		_controller = FindObjectOfType<ZBGameController>();
		if(TrainingTarget != null)
		{
			_trainingSpriteRenderer = TrainingTarget.GetComponent<SpriteRenderer>();
			TrainingTarget.SetActive(CharacterType == CharacterType.Scarecrow);
		}
		if(Application.loadedLevelName.Equals("Main"))
		{
			ChangeWeapon(GameConfig.GetPlayerSelectWeapon());
		EventAggregator.updateSelectWeapon.Subscribe(ChangeWeapon);
		}
	}

	public GameObject[] WeaponsGo;
	/// <summary>
	/// Only the object whose name matches the configured name for this weapon stays active.
	/// </summary>
	public void ChangeWeapon(int id)
	{
		weaponId = id;
		Debug.Log("ChangeWeapon "+id + " "+name);
		foreach (var wenponGo in WeaponsGo) 
		{
			if(wenponGo.name == GameConfig.GetWeapon(id).GetGoName())
				wenponGo.SetActive(true);
			else
				wenponGo.SetActive(false);
		}
	}

	/// <summary>
	/// Silent on the server in networked modes and for scarecrows. Integer Random.Range excludes
	/// its maximum, so (1, 4) picks one of three roars and (1, 3) one of two. Other character types
	/// keep Roar1. Each roar schedules the next one 15 to 30 seconds later.
	/// </summary>
	public void Roar()
	{
		if(ZBGameController.Mode != GameMode.Single && ZBGameController.Mode != GameMode.PveStory && NetServerInitialization.IsServer )
			return;
		if(CharacterType == CharacterType.Scarecrow)
			return;
		if (Time.realtimeSinceStartup > _nextRoarTime) 
		{
			_nextRoarTime = Time.realtimeSinceStartup + Random.Range(15F, 30F);
			gamesfx fx = gamesfx.Roar1;
			switch (CharacterType) 
			{
				case CharacterType.ZombieBoyFat:
					switch (Random.Range (1, 4)) 
					{
						case 1:
							fx = gamesfx.Roar1;
							break;
						case 2:
							fx = gamesfx.Roar2;
							break;
						case 3:
							fx = gamesfx.Roar3;
							break;
					}
					break;
				case CharacterType.ZombieBoyTall:
					switch (Random.Range (1, 4)) 
					{
						case 1:
							fx = gamesfx.Roar1;
							break;
						case 2:
							fx = gamesfx.Roar2;
							break;
						case 3:
							fx = gamesfx.Roar3;
							break;
					}
					break;
				case CharacterType.ZombieGirlFat:
					switch (Random.Range (1, 3)) 
					{
						case 1:
							fx = gamesfx.G_Roar_1;
							break;
						case 2:
							fx = gamesfx.G_Roar_2;
							break;
					} 
					break;
				case CharacterType.ZombieGirlTall:
					switch (Random.Range (1, 3)) 
					{
						case 1:
							fx = gamesfx.G_Roar_3;
							break;
						case 2:
							fx = gamesfx.G_Roar_4;
							break;
					}
					break;
			}
			SoundController.I.PlaySfx (fx, false); 
		}
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
		// Left faces Y 0; any other direction faces Y 180.
		transform.rotation = Quaternion.Euler(0f, Parameter.Direction == ZBZombiDirection.Left ? 0 : 180, 0f);
		ChangeWeapon(Parameter.GetZombData().WeaponId);
	}
	
	/// <summary>
	/// Only right-facing zombies change. In Single mode the model is swapped for the training
	/// target, whose sprite then also fades with Transparency.
	/// </summary>
	public void CheckTraining()
	{
		var isTrainingMode = ZBGameController.Mode == GameMode.Single;
		if(Parameter != null && Parameter.Direction == ZBZombiDirection.Right)
		{
			_isTraning = isTrainingMode;
			ZombieModel.SetActive(!isTrainingMode);
			TrainingTarget.SetActive(isTrainingMode);	
		}
	}
	
	bool _isPlayAim;
	
	public bool IsShooting { get; private set; }
	
	public void Aim(float force, float angle)
	{
		Force = force;
		Angle = angle;
		
		if(Parameter != null)
		{
			// The rotation is rebuilt from identity on each call: Left with angle 30 gives (0, 0,
			// 30), and Right gives (0, 180, 210).
			BarrelPoint.rotation = Quaternion.identity;
			BarrelPoint.Rotate(new Vector3(0, Parameter.Direction == ZBZombiDirection.Left ? 0 : 180, (Parameter.Direction == ZBZombiDirection.Left ? 0 : 180) + Angle));
		}
		// The aim animation starts once per shot cycle; Shoot clears the flag.
		if(!_isPlayAim)
		{
			_isPlayAim = true;
			Animator.PlayAnim();
		}
	}

	public BulletZombi Shoot(Action bulletDestroyedCallback, BulletZombi bullet = null)
	{
		// The prefab is resolved lazily from the zombie data's weapon id; null is returned when
		// none is set.
		if (BulletPref == null) {
			InitBullet();
		}
		if(BulletPref == null)
		{
			return null;
		}
		_isPlayAim = false;
		_bulletDestroyedCallback = bulletDestroyedCallback;
		IsShooting = true;
		
		// A bullet passed in is neither spawned nor launched, only tagged below.
		if(bullet == null)
		{
			bullet = (BulletZombi)Instantiate(BulletPref, BarrelPoint.position, BarrelPoint.rotation);
			bullet.Shot(Force, BulletDestroyedCallback);

			bullet.rigidbody2D.velocity = transform.TransformDirection(bullet.transform.right * Force);
		}
		if(Parameter.GetZombData().WeaponId == 0)
		{
			bullet.CopleffSprite.color = BulletColor;
		}
		bullet.Zombi = this;
		// ZBDamageDetector compares this id to skip hits on the shooter.
		bullet.OwnerId = Parameter != null ? Parameter.ID : "none";
		if(Animator)
		{
			Animator.PlayShoot();
		}
		return bullet;
	}

	public BulletZombi InitBullet()
	{
		// First throws when no prefab has the weapon id.
		BulletPref = BulletPrefs.Where (b => b.WeaponId == Parameter.GetZombData().WeaponId).First();
		return BulletPref;
	}
	
	void Reset()
	{
		Animator.PlayIdle();
	}
	
	public void BulletDestroyedCallback()
	{
		IsShooting = false;
		if(_bulletDestroyedCallback != null)
			_bulletDestroyedCallback();
	}
	
	/// <summary>
	/// Outside PveStory the HUD gets the accumulated damage; in PveStory it gets the remaining Life
	/// and viewId. The damage effect is created once and reattached under EffectContainer on each
	/// hit.
	/// </summary>
	public void Damaged(int dmg)
	{
		CountDamage += dmg;
		SoundController.I.PlayRandom (gamesfx.Hit_Zombie_1, 2);
		if(ZBGameController.Mode != GameMode.PveStory)
		{
			ZBLifeView.I.UpdateLife(this,CountDamage);
		}
		else
		{
			ZBLifeView.I.UpdatePveLife(this, Life, viewId);
		}
		if(!_damageEffect)
		{
			_damageEffect = Instantiate(DamageEffect, new Vector3(0,0,-7), Quaternion.identity) as Animator;
		}
		if(_damageEffect != null)
		{
			_damageEffect.transform.parent = EffectContainer;
			_damageEffect.transform.localPosition = Vector3.zero;
			_damageEffect.transform.localScale = new Vector3(2f,2f,2f);
			_damageEffect.transform.localRotation = Quaternion.identity;
			_damageEffect.Play("screeneffect2");
		}
		
		// Shakes the camera only for the zombie whose id matches the controller's.
		if(Parameter.ID == _controller.ID)
		{
			Camera.main.GetComponent<cameraShake> ().Shake ();
		}
		// Only PveStory removes a zombie, by deactivating it at zero life.
		if(Life <= 0 && ZBGameController.Mode == GameMode.PveStory)
		{
			Die();
		}
	}

	void Die()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		// Test flag: deals one damage every frame while set.
		if(UpdateTest)
		{
			Damaged(1);
		}
		Roar();
		if(Application.loadedLevelName != "Main")
		{
		if(_transparency <= 0)
			_transparencyTime += Time.deltaTime;
		else
			_transparencyTime = 0;
		if(_transparencyTime > 1)
		{
			Transparency = 1;
			_transparencyTime = 0;
		}
	          }
	}

	private float _transparencyTime;

	private float _transparency;
	/// <summary>
	/// Alpha from 0 to 1; changes smaller than 0.00001 are ignored. Below 1 the transparency
	/// material is used, and at 1 or above the base one; then the saved texture and the _Color
	/// alpha are applied.
	/// </summary>
	public float Transparency
	{
		get
		{
			return _transparency;
		}
		set
		{
			if(Math.Abs(_transparency - value) > 0.00001f)
			{
				_transparency = value;
				
				if (_transparency < 1f && TransparencyMaterial != null && BodyRender.material != TransparencyMaterial)
				{
					BodyRender.material = TransparencyMaterial;
				}
				if (_transparency >= 1f && BaseMaterial != null && BodyRender.material != BaseMaterial)
				{
					BodyRender.material = BaseMaterial;
				}
				BodyRender.material.mainTexture = _mainTexture;
				Material mat = BodyRender.material;
				if (mat.HasProperty("_Color"))
				{
					Color c = mat.GetColor("_Color");
					mat.SetColor("_Color", new Color(c.r, c.g, c.b, _transparency));
				}
				
				if (_isTraning && _trainingSpriteRenderer != null)
				{
					Color c = _trainingSpriteRenderer.color;
					_trainingSpriteRenderer.color = new Color(c.r, c.g, c.b, _transparency);
				}
			}
		}
	}
	
	public void SaveBaseMaterials()
	{
		// Must run before any fade, or Transparency sets the texture to null.
		_mainTexture = BodyRender.material.mainTexture;
	}

	void OnDestroy()
	{
		EventAggregator.updateSelectWeapon.Del(ChangeWeapon);
	}
}
