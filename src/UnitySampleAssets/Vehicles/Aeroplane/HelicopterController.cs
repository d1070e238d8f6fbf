/*
 * Flies a rigidbody helicopter by adding forces and torques each physics step. Flight input is
 * read only while the helicopter is not on the ground. Axis input and control-panel key events
 * both write into the shared hMove vector, where x is lateral or turn input and y is forward
 * input. Tilt, turn, forward force and lift are all derived from hMove, and lift is applied on
 * every step, on the ground too. Collision callbacks toggle IsOnGround. Touching an object tagged
 * "Hardle" schedules a game-over that resets stored values and loads another scene.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

namespace UnitySampleAssets.Vehicles.Aeroplane
{
    public class HelicopterController : MonoBehaviour
    {
        //Sinifin public degiskenleri
		public AudioSource HelicopterSound;						//Ses kaynağı
        public ControlPanel ControlPanel;						//Kontrol panelinin referansı
        public Rigidbody HelicopterModel;						//Modelin referansı
        public HeliRotorController MainRotorController;			//Ana pervanelerin döndürmesini kontrol eden referans
        public HeliRotorController SubRotorController;			//Yardımcı pervanelerin döndürmesini kontrol eden referans
        public float TurnForce = 3f;							//Yana hareket gücü
        public float ForwardForce = 10f;						//İleri ve geri hareket gücü
        public float ForwardTiltForce = 20f;					//İleri ve geri eğilme açısı
        public float TurnTiltForce = 30f;						//Sağa ve sola eğilme açısı
        public float EffectiveHeight = 100f;					//Helicopterin dönüş süresini etkileyen yükseklik
        public float turnTiltForcePercent = 1.5f;				//Helicopterin hareket edince yana eğilmesini etkileyen değer
        public float turnForcePercent = 1.3f;					//Helicopterin hareket edince pervanelerin dönüş hızı
        public float horizontal;								//Helicopterin hareket eden x koordinatındaki artan değeri
        public float vertical;									//Helicopterin hareket eden y koordinatındaki artan değeri
        public float input;										//İnputa gidilen hareketi ataması
        public float tempY;										//Helicopterin düşüş hareketi denemek için gistediğimiz zamanyaki değer  
        public float tempX;										//Helicopterin x uzerine hareketini alıyoruz 
        public Slider s;                                        //Helikopterin hıza bagli hareketini gosteren barlar                                     
        public GameObject stretcher;                            //Yolcu nesnesi



        //Class'ın private değişkenleri
        private float _engineForce;								//Engin gücü
        public Vector3 altitudevector;							// xyz altitude vektorumuz
        private Vector2 hMove = Vector2.zero;					//X ve Y koordinatlarından hareketini kontrol ediliyor
        private Vector2 hTilt = Vector2.zero;                   //Helikopterin X ve Z koordinatlarındaki eğimi
        private float hTurn;                                    //Helicopterin dönüşü
        
        public bool IsOnGround = true;							//Helicopterin yerde olup olmadıgını kontrol eder


        public float EngineForce
        {
            get { return _engineForce; }
			// Setting the engine force also drives the rotors, the sound and the UI. A value of 5
			// gives main rotor 400, sub rotor 200 and pitch 0.25, and pitch stops rising at 1.2
			// once the value reaches 24. The setter relies on UIGameController.runtime having been
			// assigned in that class's Awake.
			set{
                MainRotorController.RotarSpeed = value * 80;
                SubRotorController.RotarSpeed = value * 40;
                HelicopterSound.pitch = Mathf.Clamp(value / 20, 0, 1.2f);
                _engineForce = value;
                UIGameController.runtime.EngineForceView.text = value.ToString("0.0");
            }
        }



        private void Awake()
        {
			
        }



        void Start()
        {
            
            // Run once so the model's rotation starts from the current hTilt and heading before
            // any input arrives.
            TiltProcess();
            ControlPanel.KeyPressed += OnKeyPressed;   //Event handling
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        


        void getaxis()
        {
            horizontal = CrossPlatformInputManager.GetAxis("Horizontal");  //Hareket eden x değeri
            vertical = CrossPlatformInputManager.GetAxis("Vertical");	  //Hareket eden y değeri
            Debug.Log(horizontal + "+" + vertical);
            
        }


        //Rollarin wlektkligin kontrolu
        public void getallaxiskey(float horizontal, float vertical)
        {
            // input works as a dead zone around zero; with its default of 0 any positive axis
            // value enters this branch. For vertical 1, hMove.y becomes 0.4 and then 0.42 after
            // the 0.02 s step added below.
            if (vertical > input)
            {
                hMove.y = vertical / 2.5f;    // 2.5 hıza baglı hareketi azaltıyor  

                // The turn target blends hMove.x toward hMove.x * (turnTiltForcePercent -
                // |hMove.y|) by hMove.y. With x 1, y 0.4 and the defaults this is 1 + 0.4 * 0.1 =
                // 1.04, times TurnForce 3 gives 3.12.
                float tempF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
                // hTurn eases toward the target by fixedDeltaTime * TurnForce per step, 0.06 with
                // a 0.02 s step.
                hTurn = Mathf.Lerp(hTurn, tempF, Time.fixedDeltaTime * TurnForce);

                // Torque and force are multiplied by mass, so the resulting acceleration does not
                // depend on the rigidbody's mass.
                HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
                HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0f, (hMove.y * ForwardForce * HelicopterModel.mass)));

                
                tempY = Time.fixedDeltaTime;
                hMove.y += tempY;
                hMove.y = Mathf.Clamp(hMove.y, -1f, 1);
                Debug.Log("tempY value" + tempY);

                Debug.Log("vertical Positive");
            }
            if (vertical < -input)
            {
                // Here hMove.y is negative, so Max(0, hMove.y) makes the turn target simply
                // TurnForce * hMove.x. The back force uses -hMove.y, e.g. vertical -1 gives 0.4 *
                // 10 * mass.
                hMove.y = vertical /2.5f;
                float tempF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
                hTurn = Mathf.Lerp(hTurn, tempF, Time.fixedDeltaTime * TurnForce);

                HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
                HelicopterModel.AddRelativeForce(Vector3.back * Mathf.Max(0f, (-hMove.y * ForwardForce * HelicopterModel.mass)));
               
                tempY = Time.fixedDeltaTime;
                // Adding a positive step moves the negative hMove.y back toward zero.
                hMove.y += tempY;
                hMove.y = Mathf.Clamp(hMove.y, -1f, 1);
                Debug.Log("vertical negative");
            }

            if (horizontal > input)
            {
                // The sideways force below scales with hMove.y, so it only pushes while forward
                // input is positive.
                hMove.x = horizontal;
                float tempF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
                hTurn = Mathf.Lerp(hTurn, tempF, Time.fixedDeltaTime * TurnForce);

                HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
                HelicopterModel.AddRelativeForce(Vector3.right * Mathf.Max(0f, (hMove.y * ForwardForce * HelicopterModel.mass)));
                tempX =Time.fixedDeltaTime;
                hMove.x += tempX;
                // Lateral input is clamped to ±1.5 here, wider than the ±1 used in OnKeyPressed.
                hMove.x = Mathf.Clamp(hMove.x, -1.5f, 1.5f);
                Debug.Log("horizontal positive");
            }
            if (horizontal < -input)
            {
                hMove.x = horizontal;
                float tempF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
                hTurn = Mathf.Lerp(hTurn, tempF, Time.fixedDeltaTime * TurnForce);

                HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
                HelicopterModel.AddRelativeForce(Vector3.left * Mathf.Max(0f, (hMove.y * ForwardForce * HelicopterModel.mass)));
                tempX = -Time.fixedDeltaTime;
                // The left branch steps hMove.x by 1.5 times the timestep, so 0.03 per step with a
                // 0.02 s step.
                hMove.x += tempX * 1.5f;
                 hMove.x = Mathf.Clamp(hMove.x, -1.5f, 1.5f); 
                Debug.Log("horizontal negative");
            }
        }

        void FixedUpdate()
        {
            //Heliptor Uçuyorken sesin aktif olmasını sağlar

            RaycastHit hitGround;

            if (Physics.Raycast(transform.position, -Vector3.up, out hitGround))
            {
            }
            Debug.DrawRay(transform.position, -Vector3.up,Color.red);


            //Checkout the ground if false so flying possible
            if (!IsOnGround)
            {

                HelicopterSound.enabled=true;
                 // Axes are read first because getallaxiskey overwrites hMove, which the tilt and
                 // force calls then read. ForwardMove and MoveProcess each add their own forward
                 // force from the same hMove.y.
                 getaxis();
                getallaxiskey(horizontal, vertical);
                TiltProcess();
                ForwardMove();
                MoveProcess();
                
            }
            else
            {
                // The sound is muted on the ground, but LiftProcess still runs below.
                HelicopterSound.enabled=false;
            }

            //Lift calculating
            LiftProcess();
        }


        //Helikopter hareketlerini kontrol eder
        public void MoveProcess()
        {
            // The heading torque uses the same blended turn target and easing as getallaxiskey, so
            // hTurn carries over between these calls.
            float tempF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
            hTurn = Mathf.Lerp(hTurn, tempF, Time.fixedDeltaTime * TurnForce);
            HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
            HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0f, (hMove.y * ForwardForce * HelicopterModel.mass)));


        }

        public void ForwardMove()
        {
            
            // The forward push is only applied for positive hMove.y. The clamp after it affects
            // the next step.
            HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0f, (hMove.y * ForwardForce * HelicopterModel.mass)));
            Debug.Log("HMOVE.Y"+ hMove.y);
            hMove.y = Mathf.Clamp(hMove.y, -1, 1);
        }


        public void LiftProcess() //Helicopter magnitude hareketi icin
        {
            // The slider value is added on every physics step, so a nonzero slider keeps raising
            // EngineForce and, through the setter, rotor speed, pitch and UI text. At 0.5 and 50
            // steps per second it adds 25 per second.
            EngineForce = EngineForce + s.value;

            // The lift factor falls with world height. With EffectiveHeight 100 it is 0.4 at y 0,
            // 0.2 at y 20, and 0 or below from y 40 upward.
            float upermod = 0.4f - Mathf.Clamp(HelicopterModel.transform.position.y / EffectiveHeight, 0, 1);
            // Mathf.Lerp clamps its fraction to 0..1, so a factor of 0 or less gives no lift. At y
            // 0 the lift is 0.4 * EngineForce * slider * mass.
            upermod = Mathf.Lerp(0, EngineForce * s.value, upermod) * HelicopterModel.mass;
            HelicopterModel.AddRelativeForce(Vector3.up * upermod);
        }



        //Helikopterin her hangi bir harekete başlangıcı ve bitişi
        public void TiltProcess()
        {
            // The model eases toward leaning forward/back with hMove.y and sideways with hMove.x,
            // keeping its heading.
            hTilt.x = Mathf.Lerp(hTilt.x, hMove.x * TurnTiltForce, Time.fixedDeltaTime);
            // Lerp by fixedDeltaTime closes about 2% of the gap per 0.02 s step. Full input
            // targets 20 degrees of pitch for hMove.y 1 and 30 degrees of roll for hMove.x 1.
            hTilt.y = Mathf.Lerp(hTilt.y, hMove.y * ForwardTiltForce, Time.fixedDeltaTime);
            Transform model = HelicopterModel.transform;
            // Yaw is read back from the current rotation so that torque-driven turning is kept,
            // and roll is applied as negative z.
            model.localRotation = Quaternion.Euler(hTilt.y, model.localRotation.eulerAngles.y, -hTilt.x);
        }
        
        public void OnKeyPressed(PressedKeyCode[] obj)  //Kontrol paneli basılı moddayken yerdelikken
        {
            // By default each event steps hMove one timestep back toward zero, and the key cases
            // below may override this. When a component is exactly 0, its temp value keeps
            // whatever it was last set to.
            if (hMove.y > 0)
            {
                tempY = -Time.fixedDeltaTime;
            }

            else if (hMove.y < 0)
            {
                tempY = Time.fixedDeltaTime;
            }


            if (hMove.x > 0)
            {
                tempX = -Time.fixedDeltaTime;
            }

            else if (hMove.x < 0)
            {
                tempX = Time.fixedDeltaTime;
            }



            foreach (var item in obj)
            {
                switch (item)
                {
                    
                    #region Helikopteri yukari mutlak koordinatta agirlik merkezini sola cektigimiz icin hareket eder ve bu bizim  navigate hareketimiz
                    // Speed up adds 0.1 and speed down removes 0.52, floored at 0, so lowering is
                    // about five times faster.
                    case PressedKeyCode.SpeedUpPressed:
                        EngineForce += 0.1f;
                        break;
                    case PressedKeyCode.SpeedDownPressed:
                        EngineForce -= 0.52f;
                        if (EngineForce < 0)
                        {
                            EngineForce = 0;
                        }
                        break;
                    #endregion

                    #region Helikopteri ileri ve geri eğitme işlemi
                    // Movement keys only act in the air. They overwrite tempY or tempX, so the
                    // press pushes hMove instead of letting it decay, and a later key in the array
                    // replaces an earlier one on the same axis.
                    case PressedKeyCode.ForwardPressed:
                        
                            if(IsOnGround)
                            {

                            }
                            else{
                                tempY=  Time.fixedDeltaTime;
                            }
                        
                        break;
                    //Helicopterin arka hareket spedint---------+
                    case PressedKeyCode.BackPressed:
                         
                        if(IsOnGround)
                             {

                            }
                            else{
                                tempY=-Time.fixedDeltaTime;
                            }

                        break;
                    
                     case PressedKeyCode.LeftPressed:
                       
                        if(IsOnGround)
                             {

                            }
                            else{
                                 tempX = -Time.fixedDeltaTime;
                            }
                        break;
                    //Helicpor hareketi saga
                    case PressedKeyCode.RightPressed:
                       
                        if(IsOnGround)
                             {

                            }
                            else
                            {
                              tempX = Time.fixedDeltaTime;
                            }
                        break;
                    #endregion

                    #region Helikopteri saga ve sola doğru döndürme işlemi
                     case PressedKeyCode.TurnRightPressed:
                        if(IsOnGround)
                             {

                            }
                            else{
                                // Turn torque shrinks as forward input grows, e.g. (1.3 - 0.5) *
                                // mass at hMove.y 0.5. Since hMove.y is kept within ±1, it stays
                                // at least 0.3 * mass.
                                float tempF=(turnForcePercent - Mathf.Abs(hMove.y))* HelicopterModel.mass;
                                HelicopterModel.AddRelativeTorque(0,tempF, 0);
                            }
                        break;
                    case PressedKeyCode.TurnLeftPressed:
                       

                        if(IsOnGround)
                             {

                            }
                            else{
                                float tempF = -(turnForcePercent - Mathf.Abs(hMove.y)) * HelicopterModel.mass;
                                HelicopterModel.AddRelativeTorque(0, tempF, 0);
                            }
                        break;
                        
                    #endregion
                }
            }

            // The chosen steps are applied once per event, however many keys it lists, and both
            // components are then clamped to ±1.
            hMove.x += tempX;
            hMove.x = Mathf.Clamp(hMove.x, -1,1);


            hMove.y += tempY;
            hMove.y = Mathf.Clamp(hMove.y, -1,1);
        }

        void OnTriggerEnter(Collider other)
        {
            // Entering a trigger tagged "Helipark" activates the stretcher object.
            if(other.gameObject.tag == "Helipark")
            {
                stretcher.SetActive(true);
            }
        }

        //Helikopter yerde olup olmadigini kontrolunu saglar
        void OnCollisionEnter(Collision collision)
        {
            // Any collision marks the helicopter as grounded. Only collision exit clears it again.
            IsOnGround = true;
            if(collision.gameObject.tag=="Hardle")
				{
				// Invoke calls the method by its name string after half a second, so renaming
				// gameover would break this call.
				Invoke("gameover",0.5f);
				}
        }
        void gameover()
        {
            
			// Stored earnings and time are zeroed and a game-over marker is saved before the named
			// scene is loaded.
			PlayerPrefs.SetInt("Earning", 0);
			PlayerPrefs.SetInt("Time", 0); 
            PlayerPrefs.SetString("GameOver", "GameOver");
            Application.LoadLevel("Game Over");

        }

        

        void OnCollisionExit()
        {
            IsOnGround = false;
        }


        public void scrol()
        {
            // Pressing the Up arrow runs an extra LiftProcess, which again adds the slider value
            // to EngineForce.
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                LiftProcess();
            }

            if (Event.current.keyCode == KeyCode.UpArrow)
            {
                LiftProcess();
            }
        }
    }
}
