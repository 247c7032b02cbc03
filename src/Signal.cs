/*
 * Named events: connect adds listeners under a name and emit calls them in the order added; a
 * listener connected twice runs twice, and emitting an unknown name does nothing.
 */
using System.Collections.Generic;

public class Signal {

    private Dictionary<string, List<System.Action>> listeners = new Dictionary<string, List<System.Action>>();

    public void connect(string name, System.Action listener){
        if(!listeners.ContainsKey(name)){
            listeners[name] = new List<System.Action>();
        }
        listeners[name].Add(listener);
    }

    public void emit(string name){
        if(listeners.ContainsKey(name)){
            foreach(System.Action listener in listeners[name]){
                listener();
            }
        }
    }
}
