/*
 * Four multicast event wrappers, for zero to three arguments. Each holds one Action chain:
 * registEvent appends a handler, unregistEvent removes its last matching entry, and execute calls
 * every handler in the order added. A handler registered twice runs twice.
 */
using System;

/// <summary>
/// 登録された処理をまとめて呼ぶイベント
/// </summary>
public class MyEventDelegate {
	private Action events;

	public void registEvent(Action a){
		events += a;
	}
	public void unregistEvent(Action a){
		events -= a;
	}
	public void execute(){
		// The chain becomes null once the last handler is removed, so execute with no handlers
		// does nothing.
		if(events != null) events();
	}
}

public class MyEventDelegate<T> {
	private Action<T> events;

	public void registEvent(Action<T> a){
		events += a;
	}
	public void unregistEvent(Action<T> a){
		events -= a;
	}
	public void execute(T a){
		if(events != null) events(a);
	}
}

public class MyEventDelegate<T1, T2> {
	private Action<T1, T2> events;

	public void registEvent(Action<T1, T2> a){
		events += a;
	}
	public void unregistEvent(Action<T1, T2> a){
		events -= a;
	}
	public void execute(T1 a, T2 b){
		if(events != null) events(a, b);
	}
}

public class MyEventDelegate<T1, T2, T3> {
	private Action<T1, T2, T3> events;

	public void registEvent(Action<T1, T2, T3> a){
		events += a;
	}
	public void unregistEvent(Action<T1, T2, T3> a){
		events -= a;
	}
	public void execute(T1 a, T2 b, T3 c){
		if(events != null) events(a, b, c);
	}
}
