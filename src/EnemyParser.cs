/*
 * Reads monster definitions and gives each one an AI controller whose behaviour state machine is
 * built from its ai/state nodes, using a boss controller when the boss attribute is true.
 */
using System;
using System.Xml;

class EnemyParser:EntityParser
{
    protected AIProcessor aiprocess;
    public EnemyParser()
    {
        aiprocess = new AIProcessor();

        loadDocument("../resources/data/monsterStats.xml","//monster");
    }

    protected override void aditionalProcess(XmlNode n, string name, Entity e)
    {
        XmlNodeList list = n.SelectNodes("ai/state");
        // reset clears the states of the previous monster; states are added in a first pass and
        // connected in a second, so a transition may point to a state declared later.
        aiprocess.reset();
        
        foreach (XmlNode ai in list)
        {
            string stateName = ai.SelectSingleNode("@name").InnerText;
            string stateType = ai.SelectSingleNode("@type").InnerText;
            
            aiprocess.addState(stateName, stateType);
        }
        foreach (XmlNode ai in list)
        {
            string stateName = ai.SelectSingleNode("@name").InnerText;
            string condition = ai.SelectSingleNode("transition").InnerText;
            string destination = ai.SelectSingleNode("transits_to").InnerText;

            aiprocess.connectState(stateName, condition, destination);
        }
        
        // Boolean.Parse accepts only true or false text, ignoring case; any other value throws.
        bool isBoss=Boolean.Parse(n.SelectSingleNode("@boss").InnerText);
        if(isBoss)
        {
            entityHash.Add(name, new BossAIController(e,aiprocess.getStartState()));
        }
        else
        {
            entityHash.Add(name, new AIController(e,aiprocess.getStartState()));
        }
    }
}
