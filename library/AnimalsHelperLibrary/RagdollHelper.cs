/*
 * Switches an animated animal between an Animator-driven pose and a physics ragdoll, then blends
 * it back. Awake collects the child rigidbodies, joints and colliders, along with their starting
 * drag and joint anchors. Start records each collider's local pose, and both leave only the root
 * colliders enabled. Die turns the animator off, makes the child bodies dynamic, swaps the
 * colliders and ramps drag in a coroutine. Resurrect freezes the bodies, swaps the colliders back
 * and blends every collider transform to its recorded pose over about one second before
 * re-enabling the animator; each action stops the other's running coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using UnityEngine;

namespace AnimalsHelperLibrary
{
    /// <summary>
    /// Needs a parent transform, since Awake, Start and Update read transform.parent.localScale,
    /// and rootColliders must be assigned before Awake because Awake passes it to Contains.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class RagdollHelper : MonoBehaviour
    {
        public delegate void EventHandler();

        /// <summary>
        /// Pairs a joint with the anchor and connected anchor it had in Awake, so HandleJoints can
        /// put them back.
        /// </summary>
        private struct JointHelper
        {
            public Vector3 Anchor;

            public Vector3 ConnectedAnchor;

            public Joint JointSelf;

            public JointHelper(Joint joint, Vector3 anchor, Vector3 connectedAnchor)
            {
                JointSelf = joint;
                Anchor = anchor;
                ConnectedAnchor = connectedAnchor;
            }
        }

        /// <summary>
        /// Colliders used while the animator drives the body; Die turns these off and every other
        /// child collider on, and Resurrect does the reverse.
        /// </summary>
        public Collider[] rootColliders;

        private Rigidbody _mainRigidbody;

        /// <summary>
        /// The main body's isKinematic value before a fall, restored when the wake-up blend ends.
        /// </summary>
        private bool _mainKinematicCache;

        private Rigidbody[] _rigidbodies;

        /// <summary>
        /// Indexed like _rigidbodies and read back at each Die.
        /// </summary>
        private float[] _initialDrags;

        private float[] _initialAngularDrags;

        private Animator _animator;

        private Collider[] _characterColliders;

        private Joint[] _characterJoints;

        [SerializeField]
        private Vector3 _diePosition;

        private Quaternion _dieRotation;

        /// <summary>
        /// Local pose of each entry of _characterColliders, taken in Start and used as the wake-up
        /// target; the indexes match that array.
        /// </summary>
        private readonly List<Quaternion> _colliderRotations = new List<Quaternion>();

        private readonly List<Vector3> _colliderPositions = new List<Vector3>();

        private readonly List<JointHelper> _jointHelpers = new List<JointHelper>();

        private Vector3 _initialScale;

        /// <summary>
        /// Parent scale when the anchors were last reapplied; it starts at zero, so the first
        /// Update reapplies them unless Start already did.
        /// </summary>
        private Vector3 _currentScale;

        /// <summary>
        /// Kept so the opposite action can stop the running coroutine.
        /// </summary>
        private IEnumerator _dieRoutine;

        private IEnumerator _resurrectRoutine;

        private bool _isDying;

        private bool _isResurrecting;

        public event EventHandler DieCalled;

        public event EventHandler ResurrectCalled;

        private void Awake()
        {
            _initialScale = transform.parent.localScale;
            _animator = GetComponent<Animator>();
            _rigidbodies = GetComponentsInChildren<Rigidbody>();
            _initialDrags = _rigidbodies.Select(body => body.drag).ToArray();
            _initialAngularDrags = _rigidbodies.Select(body => body.angularDrag).ToArray();
            // GetComponentInParent checks this GameObject first and then its ancestors; this body
            // is held kinematic while the ragdoll is active.
            _mainRigidbody = GetComponentInParent<Rigidbody>();
            _characterJoints = GetComponentsInChildren<Joint>();
            _characterColliders = GetComponentsInChildren<Collider>();
            foreach (Collider collider in _characterColliders)
            {
                // Only root colliders stay enabled while the animator is in control.
                if (!rootColliders.Contains(collider))
                {
                    collider.enabled = false;
                }
            }

            foreach (Joint joint in _characterJoints)
            {
                _jointHelpers.Add(new JointHelper(joint, joint.anchor, joint.connectedAnchor));
            }
        }

        private void Start()
        {
            // Filled in the same order as _characterColliders, so index i of both lists refers to
            // the same collider.
            foreach (Collider collider in _characterColliders)
            {
                _colliderRotations.Add(collider.transform.localRotation);
                _colliderPositions.Add(collider.transform.localPosition);
                if (!rootColliders.Contains(collider))
                {
                    collider.enabled = false;
                }
            }

            // Reapplies the anchors only if the parent was rescaled between Awake and Start.
            if (transform.parent.localScale != _initialScale)
            {
                HandleJoints();
            }
        }

        private void Update()
        {
            // Compares against the last scale HandleJoints saw, so the anchors are reapplied once
            // per scale change rather than every frame.
            if (transform.parent.localScale != _currentScale)
            {
                HandleJoints();
            }
        }

        /// <summary>
        /// Can be called while a wake-up is running; that blend is stopped and the fall starts from
        /// the current pose.
        /// </summary>
        [ActionGroup("Death")]
        [Action("Fall asleep", ru: "Уснуть", zh: "睡著", ko: "잠들기")]
        public void Die()
        {
            DieCalled?.Invoke();
            bool wasAwake = _animator.enabled;
            _animator.enabled = false;
            // Records the root body's pose before physics moves it. The wake-up blend returns the
            // root to this pose. The animator is off from a fall until the wake-up blend ends, so
            // a fall during that time keeps the pose and setting recorded before the first one.
            if (wasAwake)
            {
                _diePosition = _rigidbodies[0].transform.localPosition;
                _dieRotation = _rigidbodies[0].transform.localRotation;
                _mainKinematicCache = _mainRigidbody.isKinematic;
            }
            // The main body is frozen so only the child bodies fall.
            _mainRigidbody.isKinematic = true;
            for (int i = 0; i < _rigidbodies.Length; i++)
            {
                _rigidbodies[i].isKinematic = false;
                // Each fall starts from the drag the bodies had at Awake, so the ramp below does
                // not add up over falls.
                _rigidbodies[i].drag = _initialDrags[i];
                _rigidbodies[i].angularDrag = _initialAngularDrags[i];
            }

            foreach (Collider collider in rootColliders)
            {
                collider.enabled = false;
            }

            foreach (Collider collider in _characterColliders)
            {
                if (!rootColliders.Contains(collider))
                {
                    collider.enabled = true;
                }
            }

            if (_isResurrecting)
            {
                StopCoroutine(_resurrectRoutine);
                _isResurrecting = false;
            }

            _dieRoutine = DieRoutine();
            StartCoroutine(_dieRoutine);
        }

        /// <summary>
        /// Ramps drag and angular drag by 0.01 per second of frame time for ten seconds, so each
        /// body ends about 0.1 above its Awake value; at 60 fps each frame adds about 0.00017.
        /// </summary>
        private IEnumerator<WaitForSeconds> DieRoutine()
        {
            _isDying = true;
            float timer = 0f;
            while (timer < 10f)
            {
                foreach (Rigidbody rigidbody in _rigidbodies)
                {
                    rigidbody.drag += 0.01f * Time.deltaTime;
                    rigidbody.angularDrag += 0.01f * Time.deltaTime;
                }
                timer += Time.deltaTime;
                yield return null;
            }
            _isDying = false;
        }

        /// <summary>
        /// Bodies stop and turn kinematic, so the blend can set their transforms without physics
        /// moving them.
        /// </summary>
        [ActionGroup("Death")]
        [Action("Wake up", ru: "Проснуться", zh: "醒來", ko: "일어나기")]
        public void Resurrect()
        {
            ResurrectCalled?.Invoke();
            foreach (Rigidbody rigidbody in _rigidbodies)
            {
                rigidbody.angularVelocity = Vector3.zero;
                rigidbody.velocity = Vector3.zero;
                rigidbody.isKinematic = true;
            }

            foreach (Collider collider in _characterColliders)
            {
                if (!rootColliders.Contains(collider))
                {
                    collider.enabled = false;
                }
            }

            foreach (Collider collider in rootColliders)
            {
                collider.enabled = true;
            }

            // Stops the drag ramp; drag is reset at the next Die.
            if (_isDying)
            {
                StopCoroutine(_dieRoutine);
                _isDying = false;
            }

            _resurrectRoutine = ResurrectRoutine();
            StartCoroutine(_resurrectRoutine);
        }

        private IEnumerator ResurrectRoutine()
        {
            _isResurrecting = true;
            float lerpTime = 0f;
            // The blend starts from wherever physics left the bodies at this moment.
            Vector3 rootDeadPos = _rigidbodies[0].transform.localPosition;
            Quaternion rootDeadRot = _rigidbodies[0].transform.localRotation;
            Quaternion[] deadColliderRotations = new Quaternion[_colliderRotations.Count];
            Vector3[] deadColliderPositions = new Vector3[_colliderPositions.Count];
            for (int i = 0; i < _colliderRotations.Count; i++)
            {
                deadColliderRotations[i] = _characterColliders[i].transform.localRotation;
                deadColliderPositions[i] = _characterColliders[i].transform.localPosition;
            }
            while (lerpTime < 1f)
            {
                // Progress follows summed frame time, so the blend lasts about one second and its
                // last frame stays below 1, for example about 0.983 after 59 steps of 1/60 s; the
                // re-enabled animator then takes over.
                float progress = lerpTime / 1f;
                _rigidbodies[0].transform.localPosition = Vector3.Lerp(rootDeadPos, _diePosition, progress);
                _rigidbodies[0].transform.localRotation = Quaternion.Lerp(rootDeadRot, _dieRotation, progress);
                for (int j = 0; j < deadColliderRotations.Length; j++)
                {
                    _characterColliders[j].transform.localRotation = Quaternion.Lerp(deadColliderRotations[j], _colliderRotations[j], progress);
                    _characterColliders[j].transform.localPosition = Vector3.Lerp(deadColliderPositions[j], _colliderPositions[j], progress);
                }
                lerpTime += Time.deltaTime;
                yield return null;
            }
            // The animator returns only after the blend, and the main body gets back the kinematic
            // setting it had before the first fall.
            _animator.enabled = true;
            _isResurrecting = false;
            _mainRigidbody.isKinematic = _mainKinematicCache;
        }

        /// <summary>
        /// Writes the recorded anchors back onto each joint, then stores the parent scale they were
        /// applied at.
        /// </summary>
        private void HandleJoints()
        {
            foreach (JointHelper jointHelper in _jointHelpers)
            {
                jointHelper.JointSelf.anchor = jointHelper.Anchor;
                jointHelper.JointSelf.connectedAnchor = jointHelper.ConnectedAnchor;
            }

            _currentScale = transform.parent.localScale;
        }
    }
}
