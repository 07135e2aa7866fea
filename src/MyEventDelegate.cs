using System;

/// <summary>
/// 登録された処理をまとめて呼ぶイベント。
/// A delegate is immutable, so a handler that unregisters during execute does not disturb the
/// running call; the change counts from the next execute.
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
		Action e = events;
		if(e != null) e();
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
		Action<T> e = events;
		if(e != null) e(a);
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
		Action<T1, T2> e = events;
		if(e != null) e(a, b);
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
		Action<T1, T2, T3> e = events;
		if(e != null) e(a, b, c);
	}
}
