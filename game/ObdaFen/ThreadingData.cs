/*
 * Enums for a threaded task's result and lifecycle; zero is Invalid or New.
 */
namespace ObdaFen {
	namespace Thread {

		public enum ResultState {
			Invalid = 0,
			Success,
			Error,
			Interrupt
		}

		public enum ThreadState {
			New = 0,
			Runnable,
			Waiting,
			Terminating,
			Terminated
		}
	}
}
